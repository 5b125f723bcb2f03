/*
 * Groups controls under named states and shows the controls of one state at a time. Each state
 * also keeps a list of pending messages, each with an ID and text, and its controls stay disabled
 * while that list is non-empty. DisablePending adds to the list and ClearPending removes from it.
 * MoveTo switches which controls are visible and reports the state's first pending message. A
 * state must be added with AddState before it is used.
 */
using System.Collections;
using System.Windows.Forms;


namespace Version2_0 {
	public class StateManager	{
#region EventCode
		public delegate void StateChangedDelegate(string state);
		public delegate void StateMessageDelegate(string msg);

		public event StateMessageDelegate StateMessage;
		public event StateChangedDelegate OnStateChanged;
		#endregion

		/// <summary>
		/// Both tables use the state name as the key and get their keys together in AddState: this
		/// one holds the controls, stateStates holds the pending Message entries.
		/// </summary>
		Hashtable stateControls = new Hashtable();
		Hashtable stateStates = new Hashtable();

		public string currentState = null;

		private struct Message {
			public int ID;
			public string msg;
			public Message(int ID, string msg) {
				this.ID = ID;
				this.msg		= msg;
			}
		}

		public StateManager()
		{
		}

		/// <summary>
		/// add a state 
		/// </summary>
		/// <param name="state">the state name</param>
		public void AddState(string state) {
			// Hashtable.Add throws on a duplicate state name, and the first state added becomes
			// current.
			stateControls.Add(state,new ArrayList());
			stateStates.Add(state,new ArrayList());
			if (stateControls.Count == 1)
				currentState = state;
		}

		public void RegisterControl(string state, Control c) {
			((ArrayList)stateControls[state]).Add(c);
			// A newly registered control starts disabled if its state has pending messages.
			c.Enabled = this.IsEnabled(state);
			c.Visible = (state==this.currentState);
		}

		public bool IsEnabled(string state) {
			return (((ArrayList)stateStates[state]).Count == 0);
		}


		public void DisablePending(string state, int ID, string msg) {
			// Controls are disabled only when the pending count goes from zero to one. The message
			// is raised even if this state is not current.
			if (this.IsEnabled(state)) {
				ArrayList al = (ArrayList)stateControls[state];
				for (int i = 0; i < al.Count; i++) {
					((Control)al[i]).Enabled = false;
				}
			}
			((ArrayList)stateStates[state]).Add(new Message(ID,msg));
			if (this.StateMessage!=null)
				StateMessage(msg);
		}


		/// <summary>
		/// Removes every message with this ID from every state, and re-enables a state's controls
		/// when its list empties.
		/// </summary>
		public void ClearPending(int id) {
			IDictionaryEnumerator ide = stateStates.GetEnumerator();
			while (ide.MoveNext()) {
				ArrayList val = (ArrayList)ide.Value;
				for (int i = 0; i < val.Count; i++) {
					if (((Message)val[i]).ID == id) {
						val.RemoveAt(i);
						if (val.Count == 0) {
							ArrayList al = (ArrayList)stateControls[ide.Key];
							for (int j = 0; j < al.Count; j++) {
								((Control)al[j]).Enabled = true;							
							}
							if (this.StateMessage!=null)
								StateMessage(null);
						}
						else if ((string)ide.Key == this.currentState) {
							if (this.StateMessage!=null)
								StateMessage(((Message)val[0]).msg);
						}
						// Steps back after RemoveAt so the item that shifted into slot i is
						// checked. For example, with [A(1), B(1)] the first pass removes A, and
						// the next check at i=0 finds B.
						i--;
					}
				}
			}
		}

		public void MoveTo(string state) {
			MoveTo(state,true);
		}

		public void MoveTo(string state, bool sendMsg) {
			ArrayList ar =  (ArrayList)this.stateControls[this.currentState];
			int i;
			for (i = 0; i < ar.Count; i++) {
				((Control)ar[i]).Visible = false;
			}
            
			// The assignment inside the indexer updates currentState before the new state's
			// controls are looked up.
			ar =  (ArrayList)this.stateControls[this.currentState  = state];
			for (i = 0; i < ar.Count; i++) {
				((Control)ar[i]).Visible = true;
			}

			if (sendMsg) {
				// Sends null when nothing is pending, otherwise the oldest pending message.
				if (IsEnabled(state)) {
					if (this.StateMessage!=null)
						StateMessage(null);
				}
				else if (this.StateMessage!=null)
					StateMessage(((Message)((ArrayList)stateStates[state])[0]).msg);
			}
			if (this.OnStateChanged!=null)
				OnStateChanged(state);
		}
	}
}
