// Stand-in for the provider's phone server: ZPhone's line protocol on TCP 1730 (1732 in alpha mode) and
// IPhone's HTTP form API (Http.cs), on 127.0.0.1 only. Accounts come from accounts.txt; the rest is in memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace PhoneServer
{
	public partial class Server
	{
		class Pin { public string Name, Type; public decimal Balance; }
		class Num { public string Number, Desc; public bool Def, Sms; }
		class Contact { public string Name, Pc = ""; public bool Auth; public List<Num> Nums = new List<Num>(); }
		class Session { public Socket Sock; public Account Acc; public Conference C; }
		class Conference { public int Id; public Account Holder; public List<Account> In = new List<Account>(), Invited = new List<Account>(); }
		class Account
		{
			public string User, Hash, Pc;
			public int Status;
			public Session S;
			public List<string> Sources, Sms, Blocked = new List<string>(), Dialed = new List<string>();
			public List<Contact> Book = new List<Contact>();
			public List<Pin> Pins = new List<Pin>();
			public List<string[]> Calls = new List<string[]>(), SmsOut = new List<string[]>(), Pending = new List<string[]>();
		}
		// Request fields; a missing field reads as null.
		class Q : Dictionary<string, string>
		{
			public Q(string s, Func<string, string> decode)
			{
				foreach (string p in s.Split('&'))
				{
					int i = p.IndexOf('=');
					if (i > 0) base[p.Substring(0, i)] = decode(p.Substring(i + 1));
				}
			}
			public new string this[string k] { get { string v; return TryGetValue(k, out v) ? v : null; } }
		}

		readonly object sync = new object();
		readonly List<Account> accounts = new List<Account>();
		readonly List<Session> sessions = new List<Session>();
		readonly Dictionary<int, Conference> confs = new Dictionary<int, Conference>();
		readonly List<TcpListener> listeners = new List<TcpListener>();
		readonly int[] ports;
		HttpListener http;
		int next = 100000;

		public Server(string accountsFile, int port = 1730, int alphaPort = 1732, int httpPort = 1780)
		{
			ports = new[] { port, alphaPort, httpPort };
			foreach (string line in File.ReadAllLines(accountsFile))
			{
				string[] f = line.Trim().Split('|');
				if (f.Length < 3 || f[0].StartsWith("#")) continue;
				accounts.Add(new Account { User = f[0], Hash = Md5(f[1]), Pc = f[2], Sources = List(f, 3), Sms = List(f, 4) });
			}
		}

		public static void Main(string[] args)
		{
			var s = new Server(args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "accounts.txt"));
			s.Start();
			Console.WriteLine("PhoneServer listening on 127.0.0.1: line protocol on TCP {0} and {1}, HTTP form API on http://127.0.0.1:{2}/", s.ports[0], s.ports[1], s.ports[2]);
			while (Console.ReadLine() != null) { }
			s.Stop();
		}

		public void Start()
		{
			for (int i = 0; i < 2; i++)
			{
				var l = new TcpListener(IPAddress.Loopback, ports[i]);
				l.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
				l.Start();
				listeners.Add(l);
				Run(() => Accept(l));
			}
			http = new HttpListener();
			http.Prefixes.Add("http://127.0.0.1:" + ports[2] + "/");
			http.Start();
			Run(HttpLoop);
		}

		public void Stop()
		{
			foreach (var l in listeners) l.Stop();
			listeners.Clear();
			if (http != null) http.Close();
			lock (sync) foreach (var s in sessions) Close(s.Sock);
		}

		// Gives an account a PIN (replacing one of the same name); the only way PINs or credit appear.
		public void AddPin(string username, string name, string type, decimal balance)
		{
			lock (sync)
			{
				var a = accounts.Find(k => Eq(k.User, username));
				if (a == null) throw new ArgumentException("No account " + username);
				a.Pins.RemoveAll(p => p.Name == name);
				a.Pins.Add(new Pin { Name = name, Type = type, Balance = balance });
			}
		}

		static void Run(ThreadStart t) { new Thread(t) { IsBackground = true }.Start(); }
		static void Close(Socket s) { try { s.Shutdown(SocketShutdown.Both); s.Close(); } catch { } }

		void Accept(TcpListener l)
		{
			while (true)
			{
				Socket c;
				try { c = l.AcceptSocket(); } catch { return; }
				Run(() => Serve(c));
			}
		}

		void Serve(Socket sock)
		{
			var s = new Session { Sock = sock };
			lock (sync) sessions.Add(s);
			try
			{
				var r = new StreamReader(new NetworkStream(sock), Encoding.UTF8);
				string line;
				while ((line = r.ReadLine()) != null)
					lock (sync)
						try { Handle(s, line.Trim()); }
						catch (Exception e) { Console.Error.WriteLine(e); }
			}
			catch { }
			lock (sync) { Logoff(s); sessions.Remove(s); }
			Close(sock);
		}

		static bool E(string s) { return string.IsNullOrEmpty(s); }
		static bool Eq(string a, string b) { return string.Equals(a, b, StringComparison.OrdinalIgnoreCase); }
		static bool Has(List<string> l, string s) { return l.Exists(k => Eq(k, s)); }
		static bool Digits(string s) { return !E(s) && s.All(char.IsDigit); }
		static List<string> List(string[] f, int i) { return f.Length > i ? f[i].Split(',').Select(x => x.Trim()).Where(x => x != "").ToList() : new List<string>(); }
		static string Md5(string s) { return string.Concat(MD5.Create().ComputeHash(Encoding.Default.GetBytes(s)).Select(b => b.ToString("x2"))); }
		// "Contact_Description" split at the first '_'.
		static string[] Split(string s) { s = s ?? ""; int i = s.IndexOf('_'); return i < 0 ? new[] { s, "" } : new[] { s.Substring(0, i), s.Substring(i + 1) }; }

		Account ByPc(string pc) { return accounts.Find(k => Eq(k.Pc, pc)); }
		static Contact Find(Account a, string name) { return a.Book.Find(k => Eq(k.Name, name)); }
		static Pin FindPin(Account a, string type) { return a.Pins.Where(p => p.Type == type).OrderByDescending(p => p.Balance).FirstOrDefault(); }
		Conference FindConf(string id) { int i; Conference c; return int.TryParse(id, out i) && confs.TryGetValue(i, out c) ? c : null; }
		// Presence as others see it: Invisible shows as Offline.
		static int Visible(Account a) { return a == null || a.S == null || a.Status == 3 ? 0 : a.Status; }
		// b may see a's presence: a has authorised b's contact entry for a.
		static bool Auth(Account b, Account a) { return b.Book.Exists(k => k.Auth && Eq(k.Pc, a.Pc)); }

		static string F(string k, object v)
		{
			return "<" + k + ">" + SecurityElement.Escape(v is bool ? ((bool)v ? "true" : "false") : Convert.ToString(v, CultureInfo.InvariantCulture)) + "</" + k + ">";
		}
		static string El(string t, params string[] f) { return "<" + t + ">" + string.Concat(f) + "</" + t + ">"; }
		static string Rows(string t, string col, List<string> l) { return string.Concat(l.Select(v => El(t, F(col, v)))); }
		static string Doc(string name, bool ok, string desc, string msgID, string rows, int err)
		{
			return "<CellData>" + El("Results", F("Name", name), F("Result", ok && err == 0), F("Description", desc), F("msgID", msgID ?? "0"))
				+ rows + (err != 0 ? El("Errors", F("ID", err), F("Description", desc)) : "") + "</CellData>";
		}

		// Each document goes out in one socket write.
		static void Write(Session s, string doc) { try { s.Sock.Send(Encoding.UTF8.GetBytes(doc)); } catch { } }
		static void Note(Account to, string id, string pc, string desc, object conf = null)
		{
			if (to.S != null)
				Write(to.S, "<CellData>" + El("Notify", F("ID", id), F("PCName", pc), F("Description", desc), F("ConferenceCallId", conf ?? "")) + "</CellData>");
		}
		static void Tell(Account to, Account about)
		{
			if (to.S != null && Auth(to, about)) Note(to, "0002", about.Pc, Visible(about).ToString());
		}
		void Presence(Account a) { foreach (var b in accounts) if (b != a) Tell(b, a); }

		void Logoff(Session s)
		{
			var a = s.Acc;
			if (a == null) return;
			Leave(s, s.C);
			int was = Visible(a);
			a.S = null; a.Status = 0; s.Acc = null;
			if (was != 0) Presence(a);
		}

		void Leave(Session s, Conference c)
		{
			if (c == null) return;
			if (s.C == c) s.C = null;
			if (!c.In.Remove(s.Acc)) return;
			foreach (var m in c.In) Note(m, "0009", s.Acc.Pc, "", c.Id);
			if (c.In.Count > 0) return;
			// Nobody left: outstanding invitations are cancelled.
			foreach (var i in c.Invited) Note(i, "0013", s.Acc.Pc, "", c.Id);
			confs.Remove(c.Id);
		}

		void Handle(Session s, string line)
		{
			var q = new Q(line, v => Regex.Replace(v, "%2[56]", m => m.Value == "%25" ? "%" : "&"));
			string fn = q["function"] ?? "", name = fn, desc = "", rows = "", x = null;
			int err = 0;
			Account a = s.Acc, t;
			Contact c;
			Conference cf;
			if (fn == "heartbeat") return;
			if (fn == "login")
			{
				name = "LOGIN";
				a = accounts.Find(k => Eq(k.User, q["username"]) && Eq(k.Hash, q["password"]));
				if (a == null) { err = 1002; desc = "Invalid username or password"; }
				else
				{
					if (a.S != null && a.S != s)
					{
						var old = a.S;
						Note(a, "0001", a.Pc, "You have logged on from another location");
						Logoff(old);
						try { old.Sock.Shutdown(SocketShutdown.Send); } catch { }
					}
					if (s.Acc != a) Logoff(s);
					s.Acc = a; a.S = s;
					Write(s, Doc(name, true, ((IPEndPoint)s.Sock.RemoteEndPoint).Address.ToString(), q["msgID"], "", 0));
					foreach (var p in a.Pending) Note(a, "0004", p[0], p[1]);
					a.Pending.Clear();
					return;
				}
			}
			else if (a == null) { err = 1002; desc = "Not logged on"; }
			else switch (fn)
			{
				case "setStatus":
					int st, was = Visible(a);
					int.TryParse(q["status"], out st);
					a.Status = st;
					if (Visible(a) != was) Presence(a);
					break;
				case "getPhonebook":
					name = "GETPHONEBOOK";
					foreach (var k in a.Book)
						rows += El("Contacts", F("Name", k.Name), F("PCName", k.Pc), F("State", k.Auth ? Visible(ByPc(k.Pc)) : 0),
							string.Concat(k.Nums.Select(n => El("Numbers", F("Number", n.Number), F("Description", n.Desc), F("DefaultNumber", n.Def), F("ReceiveSms", n.Sms)))));
					break;
				case "editPhonebook":
					name = "EDITPHONEBOOK";
					string[] cd = Split(q["contactName"]), nd = Split(q["newContactName"]);
					c = Find(a, cd[0]);
					var num = c == null ? null : c.Nums.Find(n => Eq(n.Desc, cd[1]));
					if (E(q["action"])) { err = 101; desc = "Action required"; }
					else if (cd[0] == "") { err = 102; desc = "Contact name required"; }
					else if (q["action"] == "a")
					{
						if (num != null) { err = 104; desc = q["contactName"] + " already exists"; break; }
						if (c == null) a.Book.Add(c = new Contact { Name = cd[0] });
						bool def = q["defaultNumber"] == "1";
						if (def) c.Nums.ForEach(n => n.Def = false);
						c.Nums.Add(new Num { Number = q["number"] ?? "", Desc = cd[1], Def = def, Sms = q["receiveSms"] == "1" });
					}
					else if (num == null) { err = 103; desc = q["contactName"] + " not found"; }
					else if (q["action"] == "d") c.Nums.Remove(num);
					else if (q["action"] != "e") { err = 101; desc = "Unknown action"; }
					else if (q["newContactName"] != null && c.Nums.Exists(n => n != num && Eq(n.Desc, nd[1]))) { err = 104; desc = q["newContactName"] + " already exists"; }
					else
					{
						if (q["newContactName"] != null) num.Desc = nd[1];
						num.Number = q["number"] ?? num.Number;
						num.Sms = q["receiveSms"] == "1";
					}
					break;
				case "editPhonebookRootNode":
					name = "EDITPHONEBOOK";
					c = Find(a, q["contactName"]);
					x = q["newContactName"];
					if (E(q["action"])) { err = 701; desc = "Action required"; }
					else if (E(q["contactName"])) { err = 702; desc = "Contact name required"; }
					else if (c == null) { err = 703; desc = q["contactName"] + " not found"; }
					else if (q["action"] == "d") a.Book.Remove(c);
					else if (q["action"] != "e") { err = 701; desc = "Unknown action"; }
					else if (!E(x) && a.Book.Exists(k => k != c && Eq(k.Name, x))) { err = 704; desc = x + " already exists"; }
					else
					{
						if (!E(x)) c.Name = x;
						if (q["deletePcName"] == "1") { c.Pc = ""; c.Auth = false; }
					}
					break;
				case "addUserContactListRequest":
					x = q["pcname"];
					t = ByPc(x);
					if (E(x)) { err = 9001; desc = "PC name is mandatory"; }
					else if (t == null) { err = 9003; desc = "PC name " + x + " does not exist"; }
					else if (a.Book.Exists(k => Eq(k.Pc, x))) { err = 9002; desc = x + " is already on your contact list"; }
					else if (E(q["contactName"])) { err = 9004; desc = "Contact name is required"; }
					else
					{
						c = Find(a, q["contactName"]);
						if (c == null) a.Book.Add(c = new Contact { Name = q["contactName"] });
						c.Pc = t.Pc; c.Auth = false;
						if (Has(t.Blocked, a.Pc)) break;
						if (t.S != null) Note(t, "0004", a.Pc, q["description"] ?? "");
						else t.Pending.Add(new[] { a.Pc, q["description"] ?? "" });
					}
					break;
				case "respondContactListRequest":
					t = ByPc(q["pcname"]);
					if (t == null) { err = 9003; desc = "PC name " + q["pcname"] + " does not exist"; break; }
					if (Eq(q["reply"], "True"))
					{
						t.Book.ForEach(k => { if (Eq(k.Pc, a.Pc)) k.Auth = true; });
						Note(t, "0005", a.Pc, "");
						Tell(t, a);
						Tell(a, t);
					}
					if (Eq(q["block"], "True") && !Has(a.Blocked, t.Pc)) a.Blocked.Add(t.Pc);
					break;
				case "getBlockList":
					name = "GETBLOCKLIST";
					rows = Rows("BlockedUsers", "PCName", a.Blocked);
					break;
				case "editBlockList":
					x = q["contactName"];
					t = ByPc(x);
					if (q["action"] == "a")
					{
						if (t == null) { err = 9003; desc = "PC name " + x + " does not exist"; }
						else if (!Has(a.Blocked, t.Pc)) a.Blocked.Add(t.Pc);
					}
					else if (q["action"] != "d") { err = 101; desc = "Action required"; }
					else if (a.Blocked.RemoveAll(k => Eq(k, x)) == 0) { err = 103; desc = x + " is not in your block list"; }
					break;
				case "getConferenceCallCallId":
					name = "GETCONFERENCECALLCALLID";
					Leave(s, s.C);
					s.C = new Conference { Id = ++next, Holder = a };
					confs[s.C.Id] = s.C;
					rows = El("UserConferenceID", F("ID", s.C.Id));
					break;
				case "inviteClientToConferenceCall":
					name = "INVITECLIENTTOCONFERENCECALL";
					x = q["inviteUser"];
					t = ByPc(x);
					cf = s.C;
					if (E(x)) { err = 8003; desc = "User to invite is required"; }
					else if (cf == null) { err = 8001; desc = "You have no conference call"; }
					else if (Visible(t) == 0 || !Auth(a, t)) { err = 8004; desc = x + " is not online or not in your contact list"; }
					else if (Has(t.Blocked, a.Pc)) { err = 8004; desc = x + " does not accept calls from you"; }
					else
					{
						if (!cf.Invited.Contains(t)) cf.Invited.Add(t);
						Note(t, "0006", a.Pc, "", cf.Id);
					}
					break;
				case "rejectInviteToConferenceCall":
					t = ByPc(q["fromUser"]);
					cf = confs.Values.FirstOrDefault(k => k.Invited.Contains(a) && (k.Holder == t || k.In.Contains(t)));
					if (E(q["fromUser"])) { err = 201; desc = "Inviting user is required"; }
					else if (cf == null) { err = 202; desc = q["fromUser"] + " has not invited you to a conference"; }
					else
					{
						cf.Invited.Remove(a);
						Note(t, "0007", a.Pc, q["reason"] ?? "", cf.Id);
					}
					break;
				case "joinedAConferenceCall":
					name = "JOINEDACONFERENCECALL";
					x = q["conferenceCallId"];
					cf = FindConf(x);
					if (E(x)) { err = 301; desc = "Conference call id is required"; }
					else if (cf == null || !(cf.Holder == a || cf.Invited.Contains(a) || cf.In.Contains(a))) { err = 302; desc = "You have not been invited to conference " + x; }
					else
					{
						if (s.C != cf) Leave(s, s.C);
						s.C = cf;
						cf.Invited.Remove(a);
						bool rejoin = cf.In.Remove(a);
						foreach (var m in cf.In)
						{
							rows += El("Conference", F("PCName", m.Pc));
							if (!rejoin) Note(m, "0008", a.Pc, "", cf.Id);
						}
						cf.In.Add(a);
					}
					break;
				case "leftAConferenceCall":
					x = q["conferenceCallId"];
					cf = FindConf(x);
					if (E(x)) { err = 401; desc = "Conference call id is required"; }
					else if (cf == null || !cf.In.Contains(a)) { err = 402; desc = "You are not in conference " + x; }
					else Leave(s, cf);
					break;
				case "cancelInviteToConferenceCall":
					x = q["inviteUser"];
					if (s.C != null)
						foreach (var i in s.C.Invited.Where(k => x == null || Eq(k.Pc, x)).ToList())
						{
							s.C.Invited.Remove(i);
							Note(i, "0013", a.Pc, "", s.C.Id);
						}
					break;
				case "getClientCallId":
					name = "GETCLIENTID";
					var pin = FindPin(a, q["pin_type"]);
					if (pin == null) { err = 6001; desc = "Invalid PIN"; }
					else if (pin.Balance <= 0) { err = 6003; desc = "No credit on PIN " + pin.Name; }
					else rows = El("UserCallID", F("ID", ++next));
					break;
				case "getSourceNumbers":
					name = "GETSOURCENUMBERS";
					rows = Rows("Sources", "Number", a.Sources);
					break;
				case "getRegisteredSMSNumbers":
					name = "GETREGISTEREDSMSNUMBERS";
					rows = Rows("SmsRegNum", "Number", a.Sms);
					break;
				case "getLastDialedNumbers":
					name = "GETLASTDIALEDNUMBERS";
					rows = Rows("LastDialed", "Number", a.Dialed);
					break;
				case "getPins":
					rows = string.Concat(a.Pins.Select(p => El("Pin", F("Name", p.Name), F("Type", p.Type), F("Balance", p.Balance))));
					break;
				default:
					err = 1; desc = "Unknown function " + fn;
					break;
			}
			Write(s, Doc(name, true, desc, q["msgID"], rows, err));
		}
	}
}
