namespace AutoGenerator
{
    /// <summary>
    /// One tutorial step: started by TriggerCondition, it highlights CheckTarget.
    /// </summary>
    public class TutorialData
    {
        public int EventID;
        public int NodeID;
        public NodeTriggerCondition TriggerCondition;
        public NodeCheckTarget CheckTarget;
    }
}
