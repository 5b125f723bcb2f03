// Stand-in for the provider's HTTP form API that IPhone posts to (…/scripts/dphone.php; any path is accepted).
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace PhoneServer
{
	public partial class Server
	{
		void HttpLoop()
		{
			while (true)
			{
				HttpListenerContext ctx;
				try { ctx = http.GetContext(); } catch { return; }
				try
				{
					string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
					if (body == "") body = ctx.Request.Url.Query.TrimStart('?');
					string doc;
					// Form decoding, as a web server's: + is a space, %XX a byte.
					lock (sync) doc = Form(new Q(body, v => Uri.UnescapeDataString(v.Replace('+', ' '))));
					byte[] b = Encoding.UTF8.GetBytes(doc);
					ctx.Response.ContentType = "text/xml; charset=utf-8";
					ctx.Response.OutputStream.Write(b, 0, b.Length);
					ctx.Response.Close();
				}
				catch (Exception e) { Console.Error.WriteLine(e); }
			}
		}

		// IPhone sends form-encoded values; in the SMS text, characters above 127 come as &#N;.
		string Form(Q q)
		{
			var a = accounts.Find(k => Eq(k.User, q["username"]) && Eq(k.Hash, q["password"]));
			string name = "details", desc = "", rows = "", status = null, x;
			bool ok = true;
			int err = 0;
			Pin pin;
			if (q["version"] != "4") { err = 1001; desc = "Incorrect version: version 4 expected"; }
			else if (a == null) { err = 1003; desc = "Invalid username or password"; }
			else if (q["src_num"] != null)
			{
				name = "call";
				x = q["dst_num"];
				pin = FindPin(a, q["pin_type"]);
				status = pin == null ? "invalid PIN" : pin.Balance <= 0 ? "no credit on PIN " + pin.Name
					: !Has(a.Sources, q["src_num"]) ? q["src_num"] + " is not a registered source number"
					: !Digits(x) ? "invalid destination number" : null;
				if (status != null) { ok = false; desc = status = "Dual Call Request Failed: " + status; }
				else
				{
					int id = ++next;
					a.Calls.Add(new[] { id.ToString(), q["src_num"], x });
					a.Dialed.Remove(x);
					a.Dialed.Insert(0, x);
					status = "Dual Call Request Successful, Reference Id: " + id + " from " + q["src_num"] + " to " + x;
				}
			}
			else if (q["list_calls"] == "1")
			{
				name = "list_calls";
				rows = string.Concat(a.Calls.Select(c => El("CallList", F("RecordId", c[0]), F("From", c[1]), F("To", c[2]))));
			}
			else if (q["call_record_id"] != null)
			{
				name = "disconnect";
				if (a.Calls.RemoveAll(c => c[0] == q["call_record_id"]) == 0) { err = 3001; desc = "Unable to disconnect call " + q["call_record_id"]; }
				else status = "Call disconnected";
			}
			else if (q["sms_from"] != null)
			{
				name = "sms";
				x = q["sms_to"];
				pin = FindPin(a, q["sms_pin_type"]);
				desc = pin == null ? "Invalid PIN" : pin.Balance <= 0 ? "No credit on PIN " + pin.Name
					: !Has(a.Sms, q["sms_from"]) ? q["sms_from"] + " is not a registered SMS number"
					: !Digits(x) ? "Invalid destination number" : E(q["sms_message"]) ? "Empty message" : "";
				if (desc != "") err = 5002;
				else
				{
					string text = Regex.Replace(q["sms_message"], @"&#(\d{1,5});", m => ((char)int.Parse(m.Groups[1].Value)).ToString());
					a.SmsOut.Add(new[] { q["sms_from"], x, text, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") });
					status = "SMS Sent";
				}
			}
			else if (q["list_sms_out"] == "1")
			{
				name = "list_sms_out";
				rows = string.Concat(a.SmsOut.Select(m => El("SmsOut", F("From", m[0]), F("To", m[1]), F("Message", m[2]), F("Time", m[3]))));
			}
			else if (q["list_sms_reg_num"] == "1")
			{
				name = "list_sms_reg_num";
				rows = Rows("SmsRegNum", "Number", a.Sms);
			}
			// The client reads Phone[0].PhoneStatus after a call or SMS, so errors carry one too.
			if (err != 0) status = desc;
			return Doc(name, ok, desc, "0", (status == null ? "" : El("Phone", F("PhoneStatus", status))) + rows, err);
		}
	}
}
