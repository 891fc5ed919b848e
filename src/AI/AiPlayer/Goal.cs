namespace NewBaron.AI.AiPlayer
{
    /// <summary>
    /// Goals order by ascending Priority.
    /// </summary>
    public class Goal : System.IComparable<Goal>
    {
        // The process for generating the goal in the first place
        public IGoalReason GoalReason { get; set; }

        // The name of the building/unit/ability that the goal is related to
        public string GoalId { get; set; }

        // How important the goal is, relative to other goals
        public float Priority { get; set; }

        public int CompareTo(Goal other)
        {
            // Throws if other is null.
            return this.Priority.CompareTo(other.Priority);
        }
    }
}
