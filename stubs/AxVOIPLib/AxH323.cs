// Stands in for the aximp wrapper of the VOIP ActiveX (AxInterop.VOIPLib), only the members the program calls;
// a plain Control, as Mono hosts no ActiveX.
using System;
using System.Windows.Forms;

namespace AxVOIPLib
{
	public class AxH323 : Control
	{
		private H323Engine engine;
		public string RemoteHost { get; set; }
		/// <summary>
		/// NAT_IP and UseNAT are only stored in this stub and never reach the engine. An aximp
		/// wrapper, by contrast, forwards its properties to the ActiveX control. RemoteHost reaches
		/// the engine only as the argument to Connect.
		/// </summary>
		public string NAT_IP { get; set; }
		public bool UseNAT { get; set; }
		public string TonesSent { get { return engine.Tones; } }

		public AxH323() { engine = new H323Engine(this, new AxH323EventMulticaster(this)); }
		protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); engine.Created(); }
		public void Connect() { engine.Connect(RemoteHost); }
		public void Hangup() { engine.Hangup(); }
		public void UserInput(string s) { engine.UserInput(s); }

		public event _IH323Events_ErrorEventHandler Error;
		public event _IH323Events_CodecEventHandler Codec;
		public event _IH323Events_ConnectedEventHandler Connected;
		public event _IH323Events_DisconnectedEventHandler Disconnected;
		public event _IH323Events_ReceivedCallEventHandler ReceivedCall;
		public event EventHandler RegisteredWithGatekeeper;
		public event EventHandler RemoteBusy;
		public event EventHandler RemoteRinging;
		public event _IH323Events_RemoteUserInputEventHandler RemoteUserInput;
		public event _IH323Events_SoundRxDeviceEventHandler SoundRxDevice;
		public event _IH323Events_SoundTxDeviceEventHandler SoundTxDevice;

		internal void RaiseOnError(object s, _IH323Events_ErrorEvent e) { Error?.Invoke(s, e); }
		internal void RaiseOnCodec(object s, _IH323Events_CodecEvent e) { Codec?.Invoke(s, e); }
		internal void RaiseOnConnected(object s, _IH323Events_ConnectedEvent e) { Connected?.Invoke(s, e); }
		internal void RaiseOnDisconnected(object s, _IH323Events_DisconnectedEvent e) { Disconnected?.Invoke(s, e); }
		internal void RaiseOnReceivedCall(object s, _IH323Events_ReceivedCallEvent e) { ReceivedCall?.Invoke(s, e); }
		internal void RaiseOnRegisteredWithGatekeeper(object s, EventArgs e) { RegisteredWithGatekeeper?.Invoke(s, e); }
		internal void RaiseOnRemoteBusy(object s, EventArgs e) { RemoteBusy?.Invoke(s, e); }
		internal void RaiseOnRemoteRinging(object s, EventArgs e) { RemoteRinging?.Invoke(s, e); }
		internal void RaiseOnRemoteUserInput(object s, _IH323Events_RemoteUserInputEvent e) { RemoteUserInput?.Invoke(s, e); }
		internal void RaiseOnSoundRxDevice(object s, _IH323Events_SoundRxDeviceEvent e) { SoundRxDevice?.Invoke(s, e); }
		internal void RaiseOnSoundTxDevice(object s, _IH323Events_SoundTxDeviceEvent e) { SoundTxDevice?.Invoke(s, e); }
	}

	public delegate void _IH323Events_ErrorEventHandler(object sender, _IH323Events_ErrorEvent e);
	public delegate void _IH323Events_CodecEventHandler(object sender, _IH323Events_CodecEvent e);
	public delegate void _IH323Events_ConnectedEventHandler(object sender, _IH323Events_ConnectedEvent e);
	public delegate void _IH323Events_DisconnectedEventHandler(object sender, _IH323Events_DisconnectedEvent e);
	public delegate void _IH323Events_ReceivedCallEventHandler(object sender, _IH323Events_ReceivedCallEvent e);
	public delegate void _IH323Events_RemoteUserInputEventHandler(object sender, _IH323Events_RemoteUserInputEvent e);
	public delegate void _IH323Events_SoundRxDeviceEventHandler(object sender, _IH323Events_SoundRxDeviceEvent e);
	public delegate void _IH323Events_SoundTxDeviceEventHandler(object sender, _IH323Events_SoundTxDeviceEvent e);

	public class _IH323Events_ErrorEvent { public short err; public string msg; public _IH323Events_ErrorEvent(short e, string m) { err = e; msg = m; } }
	public class _IH323Events_CodecEvent { public string capName; public int capNumber; public _IH323Events_CodecEvent(string c, int n) { capName = c; capNumber = n; } }
	public class _IH323Events_ConnectedEvent { public string remoteUserName; public _IH323Events_ConnectedEvent(string r) { remoteUserName = r; } }
	public class _IH323Events_DisconnectedEvent { public string remoteUserName; public _IH323Events_DisconnectedEvent(string r) { remoteUserName = r; } }
	public class _IH323Events_ReceivedCallEvent { public string remoteUserName; public _IH323Events_ReceivedCallEvent(string r) { remoteUserName = r; } }
	public class _IH323Events_RemoteUserInputEvent { public string inputStr; public _IH323Events_RemoteUserInputEvent(string i) { inputStr = i; } }
	public class _IH323Events_SoundRxDeviceEvent { public string device; public _IH323Events_SoundRxDeviceEvent(string d) { device = d; } }
	public class _IH323Events_SoundTxDeviceEvent { public string device; public _IH323Events_SoundTxDeviceEvent(string d) { device = d; } }

	// the sink the engine calls; builds the event args and raises the AxH323 events
	public class AxH323EventMulticaster : VOIPLib._IH323Events
	{
		private AxH323 p;
		public AxH323EventMulticaster(AxH323 p) { this.p = p; }
		public void Error(short c, string m) { p.RaiseOnError(p, new _IH323Events_ErrorEvent(c, m)); }
		public void Codec(string c, int n) { p.RaiseOnCodec(p, new _IH323Events_CodecEvent(c, n)); }
		public void Connected(string u) { p.RaiseOnConnected(p, new _IH323Events_ConnectedEvent(u)); }
		public void Disconnected(string u) { p.RaiseOnDisconnected(p, new _IH323Events_DisconnectedEvent(u)); }
		public void ReceivedCall(string u) { p.RaiseOnReceivedCall(p, new _IH323Events_ReceivedCallEvent(u)); }
		public void RegisteredWithGatekeeper() { p.RaiseOnRegisteredWithGatekeeper(p, EventArgs.Empty); }
		public void RemoteBusy() { p.RaiseOnRemoteBusy(p, EventArgs.Empty); }
		public void RemoteRinging() { p.RaiseOnRemoteRinging(p, EventArgs.Empty); }
		public void RemoteUserInput(string i) { p.RaiseOnRemoteUserInput(p, new _IH323Events_RemoteUserInputEvent(i)); }
		public void SoundRxDevice(string d) { p.RaiseOnSoundRxDevice(p, new _IH323Events_SoundRxDeviceEvent(d)); }
		public void SoundTxDevice(string d) { p.RaiseOnSoundTxDevice(p, new _IH323Events_SoundTxDeviceEvent(d)); }
	}
}
