/*
 * One localization row: an ID, a speaker and several text columns.
 */
namespace NewBaron.DataTypes
{
	public class LocalizationDatabase
	{
        public string ID;
        public string Speaker;
        public string English;
        public string NewColumn3;
        public string Chinese;
        public string Korean;
	}
}
