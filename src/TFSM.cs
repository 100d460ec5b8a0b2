/*
 * A lazily made singleton keeps, for each client type, one shared object per state type. SetState
 * looks the object up, calls ExecutionDone on the old state, records PreviousState and calls
 * PrepareToExecute on the new one. Execute runs the current state's logic and switches when it
 * returns a type. State objects are shared by every client of a type, so per-client data belongs
 * on the client.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Finite state machine shared by every client. Each client type has its own registered states,
/// one object of each state type.
/// </summary>
public class TFSM {
	
	private static TFSM instance;
	
	private Dictionary<System.Type, Dictionary<System.Type, TFSMState>> registeredStates;
	
	private TFSM() {
		registeredStates = new Dictionary<System.Type, Dictionary<System.Type, TFSMState>>();
	}
	
	public static TFSM Instance {
		get {
			if(instance == null) {
				instance = new TFSM();
			}
			
			return instance;
		}
	}
	
	/// <summary>
	/// SetState looks clients up by client.GetType(), so registration must use the client's
	/// concrete type.
	/// </summary>
	public void RegisterState<T>(System.Type clientType) where T : TFSMState, new() {
		Dictionary<System.Type, TFSMState> clientStates;
		
		if(!registeredStates.TryGetValue(clientType, out clientStates)) {
			clientStates = new Dictionary<System.Type, TFSMState>();
			registeredStates.Add(clientType, clientStates);
		}
		
		// Registering again keeps the state already made.
		if(!clientStates.ContainsKey(typeof(T))) {
			clientStates.Add(typeof(T), new T());
		}
	}
	
	public void SetState(ITFSMClient client, System.Type stateType) {
		Dictionary<System.Type, TFSMState> clientStates;
		TFSMState nextState = null;
		
		if(registeredStates.TryGetValue(client.GetType(), out clientStates)) {
			clientStates.TryGetValue(stateType, out nextState);
		}
		
		// An unregistered state is logged and the client keeps its current state.
		if(nextState == null) {
			Debug.LogError("State " + stateType + " is not registered for " + client.GetType());
			return;
		}
		
		if(client.CurrentState != null) {
			client.CurrentState.ExecutionDone(client);
		}
		
		// Set between the old state's exit and the new state's entry. Setting the current state
		// again runs both.
		client.PreviousState = client.CurrentState;
		client.CurrentState = nextState;
		nextState.PrepareToExecute(client);
	}
	
	public void Execute(ITFSMClient client) {
		if(client.CurrentState == null) {
			return;
		}
		
		System.Type nextState = client.CurrentState.ExecuteStateLogic(client);
		
		if(nextState != null) {
			SetState(client, nextState);
		}
	}
}
