/// <summary>
/// An object whose state is run by the TFSM.
/// </summary>
public interface ITFSMClient {
	TFSMState CurrentState { get; set; }
	TFSMState PreviousState { get; set; }
}
