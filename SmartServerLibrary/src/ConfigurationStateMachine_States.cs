namespace SmartServer_Library
{
    public partial class ConfigurationStateMachine
    {
        public enum State
        {
            New,
            Saved,
            Unsaved,
            Selecting,
            Selecting2,
            Selecting3,
            Editing,
            Editing2,   //< This is what allows the state machine to return to the "Saved" state after a "Cancel"
        }
    }
}
