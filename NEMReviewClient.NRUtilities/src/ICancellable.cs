using System;
using System.Threading;

namespace NEM_Review_Client.NRUtilities
{
    public delegate void ActionUpdateReportedDelegate(object sender, ActionUpdateReportedEventArgs e);

    /// <summary>
    /// The ICancellable interface provides standard methods which for cancelling an operation (mainly fetches, for now)
    /// Provides support for parameterizability, if you wish to have a function or such be cancellable.
    /// </summary>
    public interface ICancellable
    {
        CancellationTokenSource CancellationTokenSource { get; }
        event ActionUpdateReportedDelegate ActionUpdateReported;
        bool CanBeCancelled { get; }
        void Cancel();
    }

    /// <summary>
    /// Provides a System.EventArg with additional data to pass to classes which implement the ActionUpdateReported event
    /// It allows them to be informed about which main function and which sub action are being performed, plus
    /// it allows them to be informed about the progress of the main function in terms of what percent of completion it is.
    /// </summary>
    public class ActionUpdateReportedEventArgs : EventArgs
    {
        /// <summary>
        /// These are negative sentinels. The constructor only clamps values above 100, so they pass
        /// through unchanged.
        /// </summary>
        public static readonly int UnknownProgress = -1;
        public static readonly int UnchangedProgress = -2;

        /// <summary>
        /// Specifies the State which the Action is in
        /// 
        /// Running - The Action is still working
        /// Aborted - Action is aborted, either by Cancel(), invalid parameters, failure etc.
        /// Completed - The Action has completed its execution succesfully
        /// </summary>
        public ActionState State { get; private set; }

        /// <summary>
        /// Specifies the progress of the Action (as a %)
        /// Is -1 (UnknownProgress) if the progress is unknown,
        /// is -2 (UnchangedProgress) if the progress is unchanged from the last ActionUpdateReported event
        /// Else is from [0, 100]
        /// 100 being done
        /// </summary>
        public int Progress { get; private set; }

        /// <summary>
        /// The name of the primary function that the Sender is performing
        /// This will be the same during the entire duration of the function
        /// This property should only be used if all methods of Actions sender have the exact same purpose
        /// and hence all chain to all the same actions, otherwise you can set them to empty strings etc.
        /// </summary>
        public string MainFunction { get; private set; }

        /// <summary>
        /// The name of the action that the Sender is perform for the main function
        /// </summary>
        public string CurrentAction { get; private set; }

        /// <summary>
        /// A default constructor which initializes the passed in properties.
        /// Values are initialized as follows:
        /// State = ActionState.Running (The main function is still working, there have been no exceptions.)
        /// MainFunction = string.Empty (Unknown main function)
        /// Progress = progress (As passed into the constructor.
        /// </summary>
        /// <param name="progress"></param>
        public ActionUpdateReportedEventArgs(int progress) : this("", progress)
        {
        }

        /// <summary>
        /// A default constructor which initializes the passed in properties.
        /// Values are initialized as follows:
        /// MainFunction = string.Empty (Unknown main function)
        /// </summary>
        /// <param name="progress"></param>
        /// <param name="state"></param>
        public ActionUpdateReportedEventArgs(int progress, ActionState state) : this("", "", progress, state)
        {
        }

        /// <summary>
        /// A default constructor which initializes the passed in properties.
        /// Values are initialized as follows:
        /// state = ActionState.Running (The main function is still working, there have been no exceptions)
        /// mainFunction = string.Empty (Unknown main function)
        /// </summary>
        /// <param name="currentAction"></param>
        /// <param name="progress"></param>
        public ActionUpdateReportedEventArgs(string currentAction, int progress) : this("", currentAction, progress)
        {
        }

        /// <summary>
        /// A default constructor which initializes the passed in properties.
        /// Values are initialized as follows:
        /// currentAction = string.Empty (Unknown current action) 
        /// state = ActionState.Running, or ActionState.Aborted if aborted is true
        /// mainFunction = string.Empty (Unknown main function)
        /// </summary>
        /// <param name="progress"></param>
        /// <param name="aborted"></param>
        public ActionUpdateReportedEventArgs(int progress, bool aborted) : this(progress)
        {
            // This runs after the chained constructors, which leave CurrentAction and MainFunction
            // empty. A progress above 100 with aborted set therefore ends as Aborted with Progress
            // 100, not Completed.
            if (aborted)
                this.State = ActionState.Aborted;
        }

        /// <summary>
        /// A default constructor that inherits and initializes all class properties to what is passed in
        /// state = ActionState.Running (The main function is still working, there have been no exceptions)
        /// </summary>
        /// <param name="mainFunction"></param>
        /// <param name="currentAction"></param>
        /// <param name="progress"></param>
        public ActionUpdateReportedEventArgs(string mainFunction, string currentAction, int progress) : this(mainFunction, currentAction, progress, ActionState.Running)
        {
        }

        /// <summary>
        /// A default constructor that inherits and initializes all class properties to what is passed in
        /// </summary>
        /// <param name="mainFunction"></param>
        /// <param name="currentAction"></param>
        /// <param name="progress"></param>
        /// <param name="state"></param>
        public ActionUpdateReportedEventArgs(string mainFunction, string currentAction, int progress, ActionState state)
        {
            this.CurrentAction = currentAction;
            this.MainFunction = mainFunction;
            this.Progress = progress;
            this.State = state;

            // Progress over 100 is clamped and forces Completed, overriding any state passed in.
            // For example, 150 with Failed becomes 100 and Completed, while exactly 100 keeps the
            // given state.
            if (progress > 100)
            {
                this.Progress = 100;
                this.State = ActionState.Completed;
            }
        }

        /// <summary>
        /// Failed and Completed are only set when passed in as a state argument, apart from
        /// Completed through the clamp above.
        /// </summary>
        public enum ActionState
        {
            Running,
            Aborted,
            Failed,
            Completed,
            Starting,
            Unknown
        }
    }
}
