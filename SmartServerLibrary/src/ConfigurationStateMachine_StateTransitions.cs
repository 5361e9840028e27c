/*
 * Defines the key type for the transition table and the commands the machine accepts.
 * StateTransition pairs a state with a command and overrides Equals and GetHashCode, so two
 * separately built instances find the same dictionary entry.
 */
using Reporters;

namespace SmartServer_Library
{
    public partial class ConfigurationStateMachine
    {
        private class StateTransition
        {
            readonly State CurrentState;
            readonly Command Command;

            public StateTransition(State currentState, Command command)
            {
                CurrentState = currentState;
                Command = command;
            }

            public override int GetHashCode()
            {
                // Different pairs can share a hash: Saved/Open and Unsaved/New both give 79.
                // Equals tells them apart.
                return 17 + 31 * CurrentState.GetHashCode() + 31 * Command.GetHashCode();
            }

            public override bool Equals(object obj)
            {
                StateTransition other = obj as StateTransition;
                return other != null && CurrentState == other.CurrentState && Command == other.Command;
            }
        }

        public enum Command
        {
            New,
            Open,
            OpenAppend,
            Fetch,
            FetchAppend,
            Select,
            Edit,
            Save,
            SaveAs,
            Send,
            Cancel,
            ChangesMade
        }
    }
}
