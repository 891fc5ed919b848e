// Stand-in for the backer service's server: it always refuses.
namespace NewBaron.RemoteServices
{
    public static partial class KickstarterLogic
    {
        const string RefusalMessage = "The backer service is not available.";

        /// <summary>Would mail a redemption code to a backer's address; refused.</summary>
        public static ResponseDto SendEmail(string email, string platform)
        {
            return Refuse();
        }

        /// <summary>Would check a mailed code and tell which rewards it grants; refused.</summary>
        public static ResponseDto SendKey(string email, string platform, string key)
        {
            return Refuse();
        }

        static ResponseDto Refuse()
        {
            var response = new ResponseDto();
            response.success = false;
            response.messages.Add(RefusalMessage);
            return response;
        }
    }
}
