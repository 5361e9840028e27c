/*
 * Tracks the editing life cycle of a configuration as a fixed table of (state, command) to
 * next-state entries. MoveNext looks up the next state through GetNext, stores it, then raises
 * Announce with the before and after states. Callers can also ask whether the configuration counts
 * as saved or is mid-selection. Selecting and editing are split into numbered variants so that
 * Cancel can return to whichever state the selection or edit began from.
 */
using System;
using System.Collections.Generic;
using Reporters;

namespace SmartServer_Library
{
    public partial class ConfigurationStateMachine
    {

        /// <summary>
        /// Handlers receive the machine and a record of the transition that just happened.
        /// CurrentState already holds the new state when they run.
        /// </summary>
        public delegate void StateChange(ConfigurationStateMachine stateMachine, StateTransitionDetails details);
        public event StateChange Announce;

        public State CurrentState{ get; private set; }

        /// <summary>
        /// Filled once by the constructor. Any pair not listed is an invalid transition for
        /// GetNext.
        /// </summary>
        private Dictionary<StateTransition, State> transitions = null;

        public EventArgs e = null;

        public ConfigurationStateMachine()
        {
            CurrentState = State.New;
            // Each Select or Edit entry lands in a variant that remembers its origin. Saved + Edit
            // goes to Editing2, and Cancel then returns to Saved, whereas Unsaved + Edit goes to
            // Editing, and Cancel stays Unsaved. Selecting, Selecting2 and Selecting3 return to
            // New, Saved and Unsaved respectively. New has no Edit, Save, SaveAs or Send entry,
            // and the selecting and editing states accept only ChangesMade and Cancel.
            transitions = new Dictionary<StateTransition, State>() 
                {
                    {new StateTransition(State.New,                 Command.New),           State.New},
                    {new StateTransition(State.New,                 Command.Open),          State.Saved},
                    {new StateTransition(State.New,                 Command.OpenAppend),    State.Saved},
                    {new StateTransition(State.New,                 Command.Fetch),         State.Unsaved},
                    {new StateTransition(State.New,                 Command.FetchAppend),   State.Unsaved},
                    {new StateTransition(State.New,                 Command.Select),        State.Selecting},
                    {new StateTransition(State.Unsaved,             Command.New),           State.New},
                    {new StateTransition(State.Unsaved,             Command.Open),          State.Saved},
                    {new StateTransition(State.Unsaved,             Command.OpenAppend),    State.Unsaved},
                    {new StateTransition(State.Unsaved,             Command.Fetch),         State.Unsaved},
                    {new StateTransition(State.Unsaved,             Command.FetchAppend),   State.Unsaved},
                    {new StateTransition(State.Unsaved,             Command.Select),        State.Selecting3},
                    {new StateTransition(State.Unsaved,             Command.Edit),          State.Editing},
                    {new StateTransition(State.Unsaved,             Command.Save),          State.Saved},
                    {new StateTransition(State.Unsaved,             Command.SaveAs),        State.Saved},
                    {new StateTransition(State.Unsaved,             Command.Send),          State.Unsaved},
                    {new StateTransition(State.Saved,               Command.New),           State.New},
                    {new StateTransition(State.Saved,               Command.Open),          State.Saved},
                    {new StateTransition(State.Saved,               Command.OpenAppend),    State.Unsaved},
                    {new StateTransition(State.Saved,               Command.Fetch),         State.Unsaved},
                    {new StateTransition(State.Saved,               Command.FetchAppend),   State.Unsaved},
                    {new StateTransition(State.Saved,               Command.Select),        State.Selecting2},
                    {new StateTransition(State.Saved,               Command.Edit),          State.Editing2},
                    {new StateTransition(State.Saved,               Command.Save),          State.Saved},
                    {new StateTransition(State.Saved,               Command.SaveAs),        State.Saved},
                    {new StateTransition(State.Saved,               Command.Send),          State.Saved},
                    {new StateTransition(State.Selecting,           Command.ChangesMade),   State.Unsaved},
                    {new StateTransition(State.Selecting,           Command.Cancel),        State.New},
                    {new StateTransition(State.Selecting2,          Command.ChangesMade),   State.Unsaved},
                    {new StateTransition(State.Selecting2,          Command.Cancel),        State.Saved},
                    {new StateTransition(State.Selecting3,          Command.ChangesMade),   State.Unsaved},
                    {new StateTransition(State.Selecting3,          Command.Cancel),        State.Unsaved},
                    {new StateTransition(State.Editing,             Command.ChangesMade),   State.Unsaved},
                    {new StateTransition(State.Editing,             Command.Cancel),        State.Unsaved},
                    {new StateTransition(State.Editing2,            Command.ChangesMade),   State.Unsaved},
                    {new StateTransition(State.Editing2,            Command.Cancel),        State.Saved}
                };
        }

        /// <summary>
        /// Only looks the transition up and never changes CurrentState. The lookup works because
        /// StateTransition compares by value. When the pair is missing, the failure is reported
        /// through MessagePanic, and the out value is default(State), which is New.
        /// </summary>
        public State GetNext(Command command)
        {
            StateTransition transition = new StateTransition(CurrentState, command);
            State nextState;
            if (!transitions.TryGetValue(transition, out nextState))
                Reports.MessagePanic("m0642 - Invalid transition: " + CurrentState + " -> " + command);
            return nextState;
        }

        public State MoveNext(Command command)
        {
            try
            {
                // The next state is computed before anything is assigned, so if GetNext throws,
                // CurrentState keeps its old value.
                State nextState = GetNext(command);
                State lastState = CurrentState;
                CurrentState = nextState;
                StateTransitionDetails stateTransitionDetails = new StateTransitionDetails(lastState, command, CurrentState);
                if (this.Announce != null)
                {
                    // An exception from a handler is caught below and logged, but by then the
                    // state change has already taken effect.
                    this.Announce(this, stateTransitionDetails);
                }
            }
            catch (Exception ex)
            {
                Reports.MessageLog("m0643 - Critical failure in ConfigurationStateMachine.MoveNext()! Error Message: " + ex.Message, true, false);
            }
            
            // Returned even after a caught failure, so the caller sees whatever state the machine
            // is actually in.
            return CurrentState;
        }

        public bool ConfigIsSaved()
        {
            // New counts as saved. Every Selecting and Editing state counts as unsaved, even when
            // entered from Saved.
            return (CurrentState == State.Saved || CurrentState == State.New) ? true : false;
        }

        public bool CurrentStateIsSelectionType()
        {
            // Matches on the enum member's name, so Selecting, Selecting2 and Selecting3 all
            // return true. Renaming a member changes the result.
            if (CurrentState.ToString().Contains("Selecting"))
                return true;
            return false;
        }

        public class StateTransitionDetails
        {
            public State lastState;
            Command command;
            public State currentState;

            public StateTransitionDetails(State lastState, Command command, State currentState)
            {
                this.lastState = lastState;
                this.command = command;
                this.currentState = currentState;
            }

            public override string ToString()
            {
                // Produces text such as "Saved (Edit) ---> Editing2". The private command field is
                // read only here.
                return lastState + " (" + command + ") ---> " + currentState;
            }
        }
    }
}
