/// <summary>
/// A state of the TFSM. ExecuteStateLogic returns the type of the next state, or null to stay.
/// </summary>
public abstract class TFSMState {
	
	public virtual void PrepareToExecute(ITFSMClient obj) {
	}
	
	public abstract System.Type ExecuteStateLogic(ITFSMClient obj);
	
	public virtual void ExecutionDone(ITFSMClient obj) {
	}
}
