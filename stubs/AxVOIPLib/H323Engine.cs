// Stands in for the native H.323 engine behind the VOIP ActiveX (a device these machines lack).
// It raises its events through the _IH323Events sink, posted to the control's UI thread as an ActiveX does.
using System.Windows.Forms;
using VOIPLib;

namespace AxVOIPLib
{
	internal class H323Engine
	{
		private Control owner;
		private _IH323Events sink;
		private bool devices;
		private string remote;	// the live call's host, null when no call is live
		internal string Tones = "";

		internal H323Engine(Control owner, _IH323Events sink) { this.owner = owner; this.sink = sink; }

		// raised later from the message loop once the handle exists
		private void Post(MethodInvoker m) { if(owner.IsHandleCreated) owner.BeginInvoke(m); else m(); }

		internal void Created()
		{
			if(devices) return;
			devices = true;
			Post(delegate { sink.SoundRxDevice("Speakers"); sink.SoundTxDevice("Microphone"); });
		}

		internal void Connect(string host)
		{
			if(host == null || host.Length == 0) { Post(delegate { sink.Error(1, "No remote host"); }); return; }
			remote = host;
			Post(delegate { sink.RemoteRinging(); sink.Connected(host); sink.Codec("G.711 uLaw", 0); });
		}

		internal void Hangup()
		{
			string host = remote;
			if(host == null) return;
			remote = null;
			Post(delegate { sink.Disconnected(host); });
		}

		internal void UserInput(string s) { Tones += s; }
	}
}
