/*
 * Keeps one TCP session with a server. Connect opens the socket asynchronously, and Send writes
 * each request as a newline-terminated UTF-8 query string tagged with a rising msgID. ReadCallBack
 * cuts XML replies ending in </CellData> from a growing buffer. ProcessXML loads each reply into
 * CellData and raises events for results, notifications and errors. Requests built as Message
 * objects go through Send(Message), which records them in PendingMessages so the reply with the
 * same msgID fires that Message's own event. A timer sends heartbeats from a successful logon
 * until the session ends.
 */
using System;
using System.Net;
using System.Text;
using System.Net.Sockets;
using System.Threading;
using System.Data;
using System.Collections;
using System.IO;
using System.Windows.Forms;


namespace Version2_0
{
	public class ZPhone
	{
		#region Public Delegates
		public delegate void InitHandler();
		public delegate void VoidHandler();
		public delegate void GetIDHandler(bool result, string ID);
		public delegate void SingleStringHandler(string pcname);
		public delegate void DoubleStringHandler(string pcname, string description);
		public delegate void CellDataHandler(CellData d);
		public delegate void ConferenceInviteHandler(string pcname, string conference);
		public delegate void ZExceptionHandler(Exception ex);
		public delegate void ZErrorHandler(ZError ID, string Description);
		public delegate void StateChangedHandler(string pcname, Status state);	
		public delegate void InviteUserHandler();
		public delegate void ResponseReceivedHandler(int msgID, bool state);
		#endregion

		#region Public Enums
		/// <summary>
		/// The numeric values go to the server in setStatus and come back as the description of
		/// notification 0002, which ProcessXML casts to this enum, e.g. "2" becomes Busy.
		/// </summary>
		public enum Status
		{
			Offline = 0,
			Online,
			Busy,
			Invisible
		}

		/// <summary>
		/// Numeric error IDs as the server reports them. Only Logon_InvalidUserPass is acted on
		/// inside ProcessXML. The rest reach callers through the description passed to
		/// Message.ResponseReceived, or through OnError when the reply answers no pending Message.
		/// </summary>
		public enum ZError
		{
			Logon_InvalidUserPass = 1002,
			Logon_SocketAlreadyOpen =1003,
			EditPhonebook_ActionRequired =101,
			EditPhonebook_ContactNameRequired =102, 
			EditPhonebook_ContactNameNotFound =103,
			EditPhonebook_ContactNameAlreadyExists =104,
			EditPhonebookRootNode_ActionRequired =701,
			EditPhonebookRootNode_ContactNameRequired =702,
			EditPhonebookRootNode_ContactNameNotFound =703,
			EditPhonebookRootNode_ContactNameAlreadyExists =704,
			GetClientCallID_InvalidPin =6001,
			GetClientCallID_UnableToGenerateID =6002,
			GetClientCallID_NoCredit = 6003,
GetConferenceCallCallId_UnableToGenerateID=7001,
InviteClientToConferenceCall_Error_Getting_Conference_Call_ID=8001,
InviteClientToConferenceCall_LimitReached=8002,
InviteClientToConferenceCall_UserParamMissing=8003,
InviteClientToConferenceCall_UserIsNotOnlineInYourContactList=8004,
RejectInviteToAConferenceCall_InviteUserIsRequired = 201, 
RejectInviteToAConferenceCall_UserHasNotInvitedYouToAConference = 202, 
JoinedAConferenceCall_ConferenceHoldersUsernameIsRequired=301,
JoinedAConferenceCall_UserHasNotInvitedYouToAConference=302,
LeftAConferenceCall_ConferenceHoldersUsernameIsRequired=401,
LeftAConferenceCall_UserHasNotInvitedYouToAConference=402,
AddContactRequest_PCNameIsManditory=9001,
AddContactRequest_PCNameAlreadyOnYourContactList=9002,
AddContactRequest_PCNameDoesntExist=9003,
AddContactRequest_ContactNameIsRequired=9004
		}

		#endregion 

		#region Variables
		/// <summary>
		/// Connect resolves this on every call and uses only the first address that DNS returns.
		/// </summary>
		internal static string hostname="billing.voiceprovider.example";
		/// <summary>
		/// Connect reads this value, so a change takes effect on the next connection.
		/// </summary>
		public int port=1730;
		/// <summary>
		/// Milliseconds between heartbeats: 15000 gives one every 15 seconds while logged on.
		/// </summary>
		private const int heatbeatperiod=15000;
		/// <summary>
		/// Size of readBuffer, and so the most bytes that one receive can return.
		/// </summary>
		private const int  size=1024;

		private Socket theSocket;
		
		private byte[] readBuffer=new byte[size];
		/// <summary>
		/// Holds text received but not yet closed by &lt;/CellData&gt;. ReadCallBack appends each
		/// chunk and removes each document it hands on, so a reply split across reads is processed
		/// once its closing tag arrives.
		/// </summary>
		private StringBuilder readData=new StringBuilder();
		/// <summary>
		/// Holds the IDs that GenerateMsgID has handed out, with r as its random source.
		/// </summary>
		private ArrayList messages=new ArrayList();
		
		/// <summary>
		/// Set true by the constructor's OnConnect handler and cleared by Logoff, a lost
		/// connection, notification 0001 or error 1002. ReadCallBack reads it to choose
		/// OnConnectionLost or OnLogout when the stream ends.
		/// </summary>
		public bool mConnected=false;
		/// <summary>
		/// Set when the server ends the session (notification 0001 or error 1002), so that
		/// ReadCallBack stops posting receives on the closed socket; Connect clears it.
		/// </summary>
		private bool forceDisconnect=false;
		private Random r=new Random();
		/// <summary>
		/// Last msgID used. Send increments it before use, so the first request carries 1, and
		/// Send(Message) relies on the next one being mID+1.
		/// </summary>
		private int mID=0;
		#endregion
		#region public Events
		public event ZErrorHandler OnError;
		public event ZExceptionHandler OnXMLException;
		public event InitHandler OnBeginLogon;
		public event InitHandler OnBeginConnect;
		public event VoidHandler OnLogout;
		public event VoidHandler OnInvalidUserPass;
		public event VoidHandler OnConnect;
		public event VoidHandler OnUnableToConnect;
		public event VoidHandler OnConnectionLost;
		public event VoidHandler OnMultipleLogon;
		public event VoidHandler OnEditPhoneBook;
		public event GetIDHandler OnGetClientCallID;
		public event GetIDHandler OnConferenceCreate;
		public event SingleStringHandler OnConferenceRemoteuserJoin;
		public event SingleStringHandler OnConferenceRemoteuserLeave;
		public event SingleStringHandler OnContactAuthorized;
		public event SingleStringHandler OnUnHandledNotification;
		public event SingleStringHandler OnCancelConferenceCall;
		public event SingleStringHandler OnSendMSG;
		public event SingleStringHandler OnReceiveMSG;
		public event SingleStringHandler OnLogon;
		public event SingleStringHandler OnReceivedSocketData;
		public event StateChangedHandler OnStateChanged;
		public event CellDataHandler OnGetContactList;
		public event CellDataHandler OnGetSourceNumbers;
		public event CellDataHandler OnJoinedConferenceCall;
		public event CellDataHandler OnGetRegisteredSMSNumbers;
		public event CellDataHandler OnGetBlockedList;
		public event CellDataHandler OnGetLastDialedNumbers;
		public event DoubleStringHandler OnAddContactRequest;
		public event DoubleStringHandler OnConferenceRemoteuserRejectInvite;
		public event InviteUserHandler OnInviteUser;
		public event ConferenceInviteHandler OnConferenceReceivedInvite;
		public event ResponseReceivedHandler OnResponseReceived;

		#endregion
		/// <summary>
		/// A request that is built but not yet sent. A builder method returns one, the caller
		/// subscribes ResponseReceived and passes it to Send(Message). ProcessXML then fires the
		/// event with the result flag, the joined error descriptions and the parsed CellData.
		/// </summary>
		public class Message
		{
			internal string mMessage;
			internal Message(string message)
			{
				mMessage=message;
			}
			public delegate void ResponseReceivedHandler(Message m, bool result, string description,CellData d);
			public event ResponseReceivedHandler ResponseReceived;
			internal void FireResponseReceived(bool result, string description,CellData d)
			{
				if(ResponseReceived!=null)
					ResponseReceived(this,result,description,d);
			}
		}

		private System.Threading.Timer heartBeat;
		/// <summary>
		/// The heartbeat timer starts stopped (due time Infinite), and only ZPhone_OnLogon starts
		/// it. Multicast delegates invoke in subscription order, so the handlers attached here run
		/// before any the caller attaches later.
		/// </summary>
		public ZPhone()
		{
			this.heartBeat=new System.Threading.Timer(new TimerCallback(this.SendBeat),null,Timeout.Infinite, heatbeatperiod);

			OnLogon+=new SingleStringHandler(ZPhone_OnLogon);
			OnConnectionLost +=new VoidHandler(ZPhone_OnConnectionLost);
			OnMultipleLogon+=new VoidHandler(ZPhone_OnMultipleLogon);
			OnAddContactRequest +=new DoubleStringHandler(ZPhone_OnAddContactRequest);
			OnBeginLogon +=new InitHandler(ZPhone_OnBeginLogon);
			OnConnect +=new VoidHandler(ZPhone_OnConnect);
			OnContactAuthorized +=new SingleStringHandler(ZPhone_OnContactAuthorized);
			OnEditPhoneBook +=new VoidHandler(ZPhone_OnEditPhoneBook);
			OnError +=new ZErrorHandler(ZPhone_OnError);
			OnXMLException +=new ZExceptionHandler(ZPhone_OnException);
			OnGetContactList +=new CellDataHandler(ZPhone_OnGetContactList);
			OnInvalidUserPass +=new VoidHandler(ZPhone_OnInvalidUserPass);
			OnInviteUser +=new InviteUserHandler(ZPhone_OnInviteUser);
			OnUnableToConnect +=new VoidHandler(ZPhone_OnUnableToConnect);
		}

		public bool IsConnected{get{return this.mConnected;}}

		/// <summary>
		/// Timer callback, run on a thread-pool thread. The heartbeat line carries no msgID and
		/// leaves mID unchanged, so it never matches a pending Message.
		/// </summary>
		private void SendBeat(object o)
		{
			string s="function=heartbeat";
			byte[] writeBuffer=System.Text.Encoding.UTF8.GetBytes(s + "\n");
			theSocket.BeginSend(writeBuffer,0,writeBuffer.Length,SocketFlags.None,new AsyncCallback(WriteCallBack),null);
		}
		private void ZPhone_OnConnectionLost()
		{
			this.heartBeat.Change(Timeout.Infinite, Timeout.Infinite);
		}
		private void ZPhone_OnMultipleLogon()
		{
			this.heartBeat.Change(Timeout.Infinite, Timeout.Infinite);
		}
		/// <summary>
		/// A due time of 0 sends the first heartbeat right after a successful login, then one every
		/// heatbeatperiod.
		/// </summary>
		private void ZPhone_OnLogon(string IP)
		{
			this.heartBeat.Change(0, heatbeatperiod);
		}
		public void TestIt()
		{
			Send("function=testit");
		}
		public void RejectInvite(string pcname, string reason)
		{
		
			Send( string.Format("function=rejectInviteToConferenceCall&fromUser={0}&reason={1}"
				,Encode(pcname)
				,Encode(reason)
				));
		}
		public void RejectInvite(string pcname)
		{
			Send( string.Format("function=rejectInviteToConferenceCall&fromUser={0}"
				,Encode(pcname)
				));
		}
		public void TestIt2()
		{
			Send("function=testit2");
		}
		/// <summary>
		/// Any exception while closing, resolving or starting the connect, such as a failed DNS
		/// lookup, becomes OnUnableToConnect. A connect that fails later is reported by
		/// ConnectCallBack.
		/// </summary>
		public void Connect()
		{
			if(OnBeginConnect!=null)
				OnBeginConnect();
			try
			{
				forceDisconnect=false;
				// The last session's socket has ended by now and is released before it is replaced.
				if(theSocket!=null)
					theSocket.Close();
				// Create a TCP/IP socket.
				IPHostEntry localHostEntry= Dns.Resolve(hostname);
					
				IPEndPoint localEndPoint = new IPEndPoint(localHostEntry.AddressList[0],port);
				
				theSocket = new Socket(localEndPoint.AddressFamily, SocketType.Stream,ProtocolType.Tcp);
				theSocket.BeginConnect(localEndPoint,new AsyncCallback(ConnectCallBack),null);
			}
			catch
			{
		
				if(OnUnableToConnect!= null)
					OnUnableToConnect();
			}
		}
	
	
		/// <summary>
		/// Checks Connected before EndConnect, so a failed attempt raises OnUnableToConnect without
		/// rethrowing its exception. On success, OnConnect runs before the first receive is posted,
		/// and that receive starts the loop that ReadCallBack keeps going.
		/// </summary>
		private void ConnectCallBack(IAsyncResult ar)
		{
			if(theSocket.Connected)
			{	
				theSocket.EndConnect(ar);
				if(OnConnect!=null)
					OnConnect();
				theSocket.BeginReceive(readBuffer,0,size,SocketFlags.None,new AsyncCallback(ReadCallBack),null);
			}
			else
			{
				if(OnUnableToConnect!= null)
					OnUnableToConnect();
			}
		}
 
		/// <summary>
		/// Each completed receive is decoded, appended to readData and cut into whole documents.
		/// The next receive is posted only afterwards, so ProcessXML calls never overlap. A
		/// zero-byte read means the stream was closed, by the peer or by Logoff.
		/// </summary>
		private void ReadCallBack(IAsyncResult ar)
		{
			try
			{
				int numBytes=theSocket.EndReceive(ar);
				if(numBytes>0)
				{
					if(OnReceivedSocketData!=null)
						OnReceivedSocketData(System.Text.Encoding.UTF8.GetString(readBuffer,0,numBytes));
					readData.Append(System.Text.Encoding.UTF8.GetString(readBuffer,0,numBytes));
				
					int i;
					// Example: with readData "<CellData>a</CellData><CellData>b", the first pass
					// hands "<CellData>a</CellData>" to ProcessXML and leaves "<CellData>b" for a
					// later read. The loop ends when no closing tag is left.
					while((i=readData.ToString().IndexOf("</CellData>"))>0)
					{
						this.ProcessXML(readData.ToString().Substring(0,i+"</CellData>".Length).Trim());
						readData.Remove(0,i+"</CellData>".Length);
					}

					if(!forceDisconnect)
						theSocket.BeginReceive (readBuffer,0, size, SocketFlags.None,new AsyncCallback(ReadCallBack), null);
				}
				else
				{
					// Logoff clears mConnected before shutting down, so its zero-byte read raises
					// OnLogout. An end of stream while still connected raises OnConnectionLost
					// instead, whose constructor handler stops the heartbeat.
					if(this.mConnected)
					{
						this.mConnected=false;
						if(OnConnectionLost !=null)
							OnConnectionLost();				
					}
					else
						if(OnLogout!=null)
							OnLogout();				
				}
			}
			catch(SocketException)
			{

				// Mono ends the read that Logoff's shutdown interrupts with an error where Windows
				// gives the zero-byte read, so that read raises OnLogout here too.
				if(!this.mConnected)
				{
					if(OnLogout!=null)
						OnLogout();
					return;
				}
				this.mConnected=false;

				if(OnConnectionLost !=null)
					OnConnectionLost();
			}
		}
		/// <summary>
		/// Static lookup tables shared by all instances and filled on the first ProcessXML call.
		/// NotifyIndex maps notification IDs to switch cases, and ResultIndex maps upper-cased
		/// result names.
		/// </summary>
		private static Hashtable NotifyIndex;
		private static Hashtable ResultIndex;
		
		/// <summary>
		/// Handles one complete reply document in three passes over the parsed CellData: results,
		/// then notifications, then errors. A parse failure raises OnXMLException but does not stop
		/// the passes, which then run over whatever ReadXml loaded.
		/// </summary>
		private void ProcessXML(string s)
		{
			if(NotifyIndex==null)
			{
				Hashtable h=new Hashtable(22,0.5F);
				h.Add("0001",0);
				h.Add("0002",1);
				h.Add("0003",2);
				h.Add("0004",3);
				h.Add("0005",4);
				h.Add("0006",5);
				h.Add("0007",6);
				h.Add("0008",7);
				h.Add("0009",8);
				h.Add("0013",9);
				NotifyIndex=h;

				if(ResultIndex==null)
				{
					Hashtable i=new Hashtable(22,0.5F);
					i.Add("LOGIN",0);
					i.Add("GETCLIENTID",1);
					i.Add("GETCONFERENCECALLCALLID",2);
					i.Add("INVITECLIENTTOCONFERENCECALL",3);
					i.Add("GETPHONEBOOK",4);
					i.Add("EDITPHONEBOOK",5);
					i.Add("GETSOURCENUMBERS",6);
					i.Add("JOINEDACONFERENCECALL",7);
					i.Add("GETREGISTEREDSMSNUMBERS",8);
					i.Add("GETBLOCKLIST",9);
					i.Add("GETLASTDIALEDNUMBERS",10);
					ResultIndex=i;
				}
			}

			Console.WriteLine("ProcessXML\n\n" + s);
			if(this.OnReceiveMSG !=null)	
				this.OnReceiveMSG(s);
			StringReader stream=new StringReader(s);
			CellData theData=new CellData();
	
			try
			{
				theData.ReadXml(stream);			
			}
			catch(Exception ex)
			{
				if(OnXMLException!=null)
					OnXMLException(ex);
				} 
			// Set when any result answers a pending Message. The error pass then leaves errors
			// other than 1002 to that Message and skips OnError.
			bool answered=false;
			for(int i=0;i<theData.Results.Count;i++)
			{
				// Names match regardless of case, e.g. "Login" finds LOGIN. An unknown name gives
				// -1 and matches no case, but the pending-message matching below still runs.
				object resultIndex=ResultIndex[theData.Results[i].Name.ToUpper()];
				switch(resultIndex==null?-1:(int)resultIndex)
				{
					case 0:
						if(OnLogon !=null &&theData.Results[i].Result)
							OnLogon(theData.Results[i].Description);
						break;
					case 1:
						if(OnGetClientCallID!=null)
							OnGetClientCallID(theData.Results[i].Result,theData.Results[i].Result?theData.UserCallID[0].ID:null);
						break;
					case 2:
						if(OnConferenceCreate!=null)
							OnConferenceCreate(theData.Results[i].Result,theData.Results[i].Result?theData.UserConferenceID[0].ID:null);
						break;
					case 3:
						if(OnInviteUser !=null)
							OnInviteUser();
						break;
					case 4:
						if(OnGetContactList !=null)
							OnGetContactList(theData);
						break;
					case 5:
						if(OnEditPhoneBook !=null)
							OnEditPhoneBook();
						break;
					case 6:
						if(OnGetSourceNumbers !=null)
							OnGetSourceNumbers(theData);
						break;
					case 7:
						if(OnJoinedConferenceCall !=null)
							OnJoinedConferenceCall(theData);
						break;
					case 8:
						if(OnGetRegisteredSMSNumbers !=null)
							OnGetRegisteredSMSNumbers(theData);
						break;
					case 9:
						if(OnGetBlockedList !=null)
							OnGetBlockedList(theData);
						break;
					case 10:
						if(OnGetLastDialedNumbers!=null)
							OnGetLastDialedNumbers(theData);
						break;
				}
			// All error descriptions in the document are joined with ". " into one string, e.g.
			// errors "A" and "B" give "A. B". With no errors the string is empty.
			if(PendingMessages.Contains(theData.Results[i].msgID))
			{
				answered=true;
				string Description=theData.Errors.Count>0?theData.Errors[0].Description:"";
				for(int j=1; j<theData.Errors.Count;j++)
				{
				
					Description +=". " + theData.Errors[j].Description;
				}
				((Message)PendingMessages[theData.Results[i].msgID]).FireResponseReceived(theData.Results[i].Result,Description,theData);
			}
			// Raised for every result with its msgID, whether or not a Message was waiting, so
			// callers of the int-returning methods can match replies to the IDs they got back.
			if(OnResponseReceived!=null)
				OnResponseReceived(theData.Results[i].msgID,theData.Results[i].Result);
				
			
				// The entry is removed after the callbacks have run, so each Message gets at most
				// one response.
				lock(PendingMessages)
					PendingMessages.Remove(theData.Results[i].msgID);
			}
			
			for(int i=0;i<theData.Notify.Count;i++)
			{
				// A null ID, or one not in NotifyIndex, goes to the default case and raises
				// OnUnHandledNotification.
				object notifyIndex=theData.Notify[i].ID==null?null:NotifyIndex[theData.Notify[i].ID];
				switch(notifyIndex==null?-1:(int)notifyIndex)
				{
					case 0:
						// Notification 0001 means the server has ended this session. The socket is
						// closed and reading stopped before OnMultipleLogon, whose constructor
						// handler stops the heartbeat.
						forceDisconnect=true;
						mConnected=false;
						theSocket.Close();
						if(OnMultipleLogon !=null)
							OnMultipleLogon();
						break;
					case 1:
						if(OnStateChanged !=null)
							OnStateChanged(theData.Notify[i].PCName, (Status) int.Parse(theData.Notify[i].Description));
						break;
					case 2:
						break;
					case 3:
						if(OnAddContactRequest !=null)
							OnAddContactRequest(theData.Notify[i].PCName, theData.Notify[i].Description);
						break;
					case 4:
						if(OnContactAuthorized !=null)
							OnContactAuthorized(theData.Notify[i].PCName);
						break;
					case 5:
						if(OnConferenceReceivedInvite  !=null)
							OnConferenceReceivedInvite(theData.Notify[i].PCName, theData.Notify[i].ConferenceCallId);
						break;
					case 6:
						if(OnConferenceRemoteuserRejectInvite !=null)
							OnConferenceRemoteuserRejectInvite(theData.Notify[i].PCName, theData.Notify[i].Description);
						break;
					case 7:
						if(OnConferenceRemoteuserJoin!=null)
							OnConferenceRemoteuserJoin(theData.Notify[i].PCName);
						break;
					case 8:
						if(OnConferenceRemoteuserLeave !=null)
							OnConferenceRemoteuserLeave(theData.Notify[i].PCName);
						break;
					case 9:
						if(OnCancelConferenceCall !=null)
							OnCancelConferenceCall(theData.Notify[i].PCName);
						break;
					default:
						if(OnUnHandledNotification !=null)
							OnUnHandledNotification(theData.Notify[i].Description);
						break;

				}
			}
			for(int i=0;i<theData.Errors.Count;i++)
			{
				switch(theData.Errors[i].ID)
				{
					case (int)ZError.Logon_InvalidUserPass:
						// Error 1002 closes the socket whether or not a Message was answered, and
						// raises OnInvalidUserPass instead of OnError.
						forceDisconnect=true;
						mConnected=false;
						theSocket.Close();
						if(OnInvalidUserPass !=null)
							OnInvalidUserPass();
						break;
					default:
						if(!answered && OnError!=null)
							OnError((ZError)theData.Errors[i].ID,theData.Errors[i].Description);
						break;
				}
			}
		}

		/// <summary>
		/// Every request goes through here. The msgID is appended, and the line is UTF-8 encoded
		/// with a trailing newline and sent asynchronously. For a login, the console line shows
		/// only the function and msgID, which keeps the credentials out of the log, while OnSendMSG
		/// still gets the full text.
		/// </summary>
		private int Send(string msg)
		{
		msg+="&msgID=" + ++mID;

			Console.WriteLine(msg.StartsWith("function=login&")?"function=login&msgID=" + mID:msg);
			if(OnSendMSG !=null)
				OnSendMSG(msg);
			byte[] writeBuffer=System.Text.Encoding.UTF8.GetBytes(msg + "\n");
			theSocket.BeginSend(writeBuffer,0,writeBuffer.Length,SocketFlags.None,new AsyncCallback(WriteCallBack),null);
			return mID;
		}
		// This method will generate a number below 10000,
		//guarenteed to be unique in the messages collection...
		private int GenerateMsgID()
		{
			while(true)
			{
				ArrayList a=this.messages;
				int b=this.r.Next(10000);
				if(!a.Contains(b))
				{
					messages.Add(b);
					return b;
				}
			}
		}
		private void WriteCallBack(IAsyncResult ar)
		{
			try
			{
				theSocket.EndSend(ar);
			}
			catch(SocketException)
			{
				// A send cut short by a log off or a lost connection; the read side reports the end.
			}
		}
		/// <summary>
		/// Returns the msgID of the login request. Success arrives as OnLogon, which also starts
		/// the heartbeat; error 1002 raises OnInvalidUserPass and closes the socket. Connect must
		/// have completed first, since Send writes to theSocket directly.
		/// </summary>
		public int Logon(string username, string password)
		{
			if(OnBeginLogon!=null)
				OnBeginLogon();
			return this.Send(string.Format("function=login&username={0}&password={1}"
				,Encode(username)
				,IPhone.HashPassword(password)
				));
		}
		/// <summary>
		/// The order matters: mConnected is cleared before the shutdown, so the read that then ends
		/// reports OnLogout, not OnConnectionLost.
		/// </summary>
		public void Logoff()
		{
			mConnected=false;
			heartBeat.Change(Timeout.Infinite, Timeout.Infinite);
			theSocket.Shutdown(SocketShutdown.Both);
		}

		/// <summary>
		/// Like the other Message builders, this sends nothing; the request goes out only when it
		/// is passed to Send(Message).
		/// </summary>
		public Message DeletePCName(string contact)
		{
			return new Message(string.Format("function=editPhonebookRootNode&action=e&contactName={0}&deletePcName=1"
				,Encode(contact)
				));
		}
		public void GetClientCallID(string pin_type)
		{
			
			Send( string.Format("function=getClientCallId&pin_type={0}"
				,Encode(pin_type)
				));
		}
		/// <summary>
		/// Each flag is sent as 1 or 0. The new ID arrives through OnConferenceCreate, or null on
		/// failure.
		/// </summary>
		public void CreateConferenceCall(bool enterExitSounds, bool waitingMusic, bool listenOnly, bool noEnterExitSounds, bool talkOnly, bool closeConferenceWhenExit)
		{
		
			Send( string.Format("function=getConferenceCallCallId&enterExitSounds={0}&waitingMusic={1}&listenOnly={2}&noEnterExitSounds={3}&talkOnly={4}&closeConferenceWhenExit={5}"
				,enterExitSounds?"1":"0"
				,waitingMusic?"1":"0"
				,listenOnly?"1":"0"
				,noEnterExitSounds?"1":"0"
				,talkOnly?"1":"0"
				,closeConferenceWhenExit?"1":"0"
				));
		}

		public Message InviteUserToConferenceCall(string inviteUser, 
			bool enterExitSounds, bool waitingMusic, bool listenOnly, bool noEnterExitSounds, bool talkOnly, bool closeConferenceWhenExit)
		{
		
			return new Message(string.Format("function=inviteClientToConferenceCall&inviteUser={0}&enterExitSounds={1}&waitingMusic={2}&listenOnly={3}&noEnterExitSounds={4}&talkOnly={5}&closeConferenceWhenExit={6}"
				,Encode(inviteUser)
				,enterExitSounds?"1":"0"
				,waitingMusic?"1":"0"
				,listenOnly?"1":"0"
				,noEnterExitSounds?"1":"0"
				,talkOnly?"1":"0"
				,closeConferenceWhenExit?"1":"0"
				));
		}
		public Message AddContactRequest(string remoteuser, string reason, string contactname)
		{
			return new Message(string.Format("function=addUserContactListRequest&pcname={0}&description={1}&contactName={2}"
				,Encode(remoteuser)
				,Encode(reason)
				,Encode(contactname)
				));
			}
		/// <summary>
		/// reply and block are formatted by string.Format, so they go out as True or False, while
		/// the other methods send 1 or 0.
		/// </summary>
		public Message AddContactRequestResponse(bool reply, string remoteuser, bool block)
			{
			return new Message(string.Format("function=respondContactListRequest&reply={0}&pcname={1}&block={2}"
				,reply
				,Encode(remoteuser)
				,block
				));
		}
		public int GetContactList()
		{
			return this.Send("function=getPhonebook");
		}
		public int GetSourceNumber()
		{			
			return this.Send("function=getSourceNumbers");
		}
		public Message GetPins()
		{
			return new Message("function=getPins");
		}
		public int GetRegisteredSMSNumbers()
		{
			return this.Send("function=getRegisteredSMSNumbers");
		}
	
		/// <summary>
		/// The contact name and the number description are joined by an underscore, e.g. "Ann" and
		/// "Mobile" give contactName=Ann_Mobile. DeleteContactNumber and EditContactNumber build
		/// the same key.
		/// </summary>
		public Message AddContactNumber(string contact, string number, string numberdescription, bool receivesms, bool defaultNumber)
		{
			return new Message(string.Format("function=editPhonebook&action=a&contactName={0}_{1}&number={2}&receiveSms={3}&defaultNumber={4}"
				,Encode(contact)
				,Encode(numberdescription)
				,number
				,receivesms?"1":"0"
				,defaultNumber?"1":"0"
				));
		}

		public Message DeleteContactNumber(string contact, string description)
		{
			return new Message(string.Format("function=editPhonebook&action=d&contactName={0}_{1}"
				,Encode(contact)
				,Encode(description)
				));
		}
		public Message DeleteContact(string contact)
		{
			return new Message(string.Format("function=editPhonebookRootNode&action=d&contactName={0}"
				,Encode(contact)
				));
		}
		public void CancelInviteToConferenceCall(string pcname)
		{
			Send( string.Format("function=cancelInviteToConferenceCall&inviteUser={0}"
				,Encode(pcname)
				));
		}
		public void CancelInviteToConferenceCall()
		{
			Send( "function=cancelInviteToConferenceCall");
		}
		
		public int GetBlockedList()
		{
			return Send("function=getBlockList");
		}
		public Message BlockUser(string pcname)
		{
			return new Message(string.Format("function=editBlockList&action=a&contactName={0}"
				,Encode(pcname)
				));
		}
		public Message UnBlockUser(string pcname)
		{
			return new Message(string.Format("function=editBlockList&action=d&contactName={0}"
				,Encode(pcname)
				));
		}
		public Message EditContactNumber(string contact, string olddescription, string newdescription, string number, bool receivesms)
		{
			// {0} is used twice, so the renamed entry keeps the same contact and changes only the
			// description part of its key.
			return new Message(string.Format("function=editPhonebook&action=e&contactName={0}_{1}&newContactName={0}_{2}&number={3}&receiveSms={4}"
				,Encode(contact)
				,Encode(olddescription)
				,Encode(newdescription)
				,number
				,receivesms?"1":"0"
				));
		}
		public Message EditContact(string contact, string newcontact, bool deletepcname)
		{
			return new Message(string.Format("function=editPhonebookRootNode&action=e&contactName={0}&newContactName={1}&deletePcName={2}"
				,Encode(contact)
				,Encode(newcontact)
				,deletepcname?"1":"0"
				));
		}

		// We can translate a "%" to %25
		// We can also translate a "&" to %26
		// % signs must be encoded first (of course)

		// e.g.

		// hello&mary&%%&tom than becomes hello%26mary%26%25%25%26tom
		// note the & is encoded to %26 but not to %2526

		// and finalyl
		// &&&&& becomes %26%26%26%26%26 substituting the & for %26
		private string Encode(string s)
		{
			// Only % and & are escaped; all other characters pass through unchanged.
			string s2=s.Replace("%","%25");
			return s2.Replace("&","%26");
		}
	
		public void JoinConference(string conferenceID)
		{
			Send("function=joinedAConferenceCall&conferenceCallId=" + conferenceID);
		}
		public void LeaveConference(string conferenceID)
		{
			Send( "function=leftAConferenceCall&conferenceCallId=" + conferenceID);
		}
		public void GetLastDialedNumbers()
		{
			this.Send("function=getLastDialedNumbers");
		}
		
		public void SetStatus(Status s)
		{
			// Sends the enum's numeric value, e.g. Invisible goes out as status=3.
			this.Send("function=setStatus&status=" + (int)s);
		}
		#region handler stubs
		/// <summary>
		/// The handlers here that the constructor attaches write a line to the console.
		/// </summary>
		private void ZPhone_OnAddContactRequest(string pcname, string description)
		{
			Console.WriteLine("OnAddContactRequest({0},{1})"
				, pcname
				, description);
		}

		private void ZPhone_OnBeginLogon()
		{
			Console.WriteLine("OnBeginLogon()");
		}

		private void ZPhone_OnConferenceInvite(string pcname, string conference)
		{
			Console.WriteLine("OnConferenceInvite({0},{1})"
				, pcname
				, conference);
		}

		/// <summary>
		/// ReadCallBack later checks this flag to tell a lost connection from a log off.
		/// </summary>
		private void ZPhone_OnConnect()
		{
			mConnected=true;
			Console.WriteLine("OnConnect()");
		}

		private void ZPhone_OnContactAuthorized(string pcname)
		{
			Console.WriteLine("OnContactAuthorized({0})"
				, pcname);
		}

		private void ZPhone_OnContactOffline(string pcname)
		{
			Console.WriteLine("OnContactOffline({0})"
				, pcname);
		}

		private void ZPhone_OnContactOnline(string pcname)
		{
			Console.WriteLine("OnContactOnline({0})"
				, pcname);
		}

		private void ZPhone_OnCreateConferenceCall(string ID)
		{
			Console.WriteLine("OnCreateConferenceCall({0})"
				, ID);
		}

		private void ZPhone_OnEditPhoneBook()
		{
			Console.WriteLine("OnEditPhoneBook()");
		}

		private void ZPhone_OnError(ZError ID, string Description)
		{
			Console.WriteLine("OnError({0},{1})"
				, ID
				, Description);
		}

		private void ZPhone_OnException(Exception ex)
		{
			Console.WriteLine("OnException({0})"
				, ex.ToString());
		}

		private void ZPhone_OnGetClientCallID(string ID)
		{
			Console.WriteLine("OnGetClientCallID({0})"
				, ID);
		}

		private void ZPhone_OnGetContactList(CellData d)
		{
			Console.WriteLine("OnGetContactList(...)");
		}

		private void ZPhone_OnInvalidUserPass()
		{
			Console.WriteLine("OnInvalidUserPass()");
		}

		private void ZPhone_OnInviteUser()
		{
			Console.WriteLine("OnInviteUser");
		}

		private void ZPhone_OnRemoteUserJoinConference(string pcname)
		{
			Console.WriteLine("OnRemoteUserJoinConference({0})"
				, pcname);
		}

		private void ZPhone_OnRemoteUserLeaveConference(string pcname)
		{
			Console.WriteLine("OnRemoteUserLeaveConference({0})"
				, pcname);
		}

		private void ZPhone_OnUnableToConnect()
		{
			Console.WriteLine("OnUnableToConnect()");
		}
		
		#endregion

		#region Generic Commands to handle expiring MessageIDs
		
		
		/// <summary>
		/// The developer can use the send command to Send a
		/// custom message to the XML server.
		/// This function is most important when the developer
		/// wants to listen for whether or these messages where acknowledged.
		/// This class maintains a hashtable of outgoing messages with MessageID's
		/// for this purpose.
		/// 
		/// </summary>
		
		public void Send(Message m)
		{
			// The Message is stored under the msgID that Send is about to use, before the request
			// goes out, so a quick reply finds it. Sending the same Message twice stores it under
			// two IDs.
			lock(PendingMessages)
			{
				this.PendingMessages.Add(mID+1,m);
				this.Send(m.mMessage);
			}
		}
		/// <summary>
		/// Maps each msgID to the Message awaiting that reply. Send(Message) adds entries and
		/// ProcessXML removes them, both under a lock on this table.
		/// </summary>
		private Hashtable PendingMessages=new Hashtable();
		#endregion

	}
}
