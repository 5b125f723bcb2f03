/*
 * Wraps a remote phone service's form-post API in static methods: each public operation builds a
 * URL-encoded body and hands it to the private POST, which sends it and parses the XML reply into
 * a CellData. Nearly every body carries a version number, the clientinfo key, the escaped username
 * and the MD5 hex of the password, followed by fields specific to the operation. The two Update
 * methods chain a delete and an add. The only shared mutable state is the address and the two
 * events that let observers see the raw outgoing and incoming text.
 */
using System; 
using System.IO; 
using System.Net; 
using System.Text; 
using System.Data; 
using System.Security.Cryptography;

namespace Version2_0
{
	/// <summary>
	/// An interface to the VOIP server.
	/// </summary>
	public class IPhone
	{
		/// <summary>
		/// Read on each POST call, so assigning a new value redirects every later request.
		/// </summary>
		public static string addr = "https://www.phone-server.example/scripts/dphone.php";

		
		/// <summary>
		/// Goes into the version field of each body built with the {0} placeholder.
		/// </summary>
		private const int version = 4;
		/// <summary>
		/// Placed unescaped into the clientinfo field by the String.Format-based builders.
		/// </summary>
		private const string secret_key = "[secret_key]";

		//15 seconds
		private const int TimeOut = 15000;

		/// <summary>
		/// Public codes for callers to compare against; nothing in this class reads them.
		/// </summary>
		public const int IncorrectVersion = 1001;
		public const int InvalidSecretKey = 1002;
		public const int InvlaidUserPass = 1003;
		public const int RechargeServiceUnavailable = 2001;
		public const int RechargeError = 2002;
		public const int UnableToDisconnect = 3001;
		public const int UnableToListCalls = 4002;
        public const int SMSServiceUnavailable = 5001;
        public const int SMSError = 5002;

		/// <summary>
		/// register <code>OnSendMSG</code> to view what is being sent to
		/// the server.
		/// </summary>
		public static event ZPhone.SingleStringHandler OnSendMSG;

		/// <summary>
		/// register <code>OnReceiveMSG</code> to view what is coming back from
		/// the server.
		/// </summary>
		public static event ZPhone.SingleStringHandler OnReceiveMSG;

        /// <summary>
        ///Hashes a string with MD5.
        /// </summary>
        public static string HashPassword(string password)
        {
            // Encoding.Default makes the hashed bytes depend on the machine's code page for
            // non-ASCII passwords, so the same password can hash differently on another system.
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] result = md5.ComputeHash(
                System.Text.Encoding.Default.GetBytes(password));
            StringBuilder sb = new StringBuilder();
            for(int i=0;i<result.Length;i++)
            {
                // x2 writes each of the 16 hash bytes as two lowercase hex digits, giving 32
                // characters; byte 10 becomes "0a".
                sb.AppendFormat("{0:x2}", result[i]);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Encodes a string to send over PHP.
        /// 
        ///  Characters above 127 are written as numeric character
        ///  references, and percent signs, plus signs and ampersands are escaped.
        /// </summary>
        public static string PHPPostEncode(string s)
        {
            StringBuilder sb = new StringBuilder();            
            for(int i=0; i<s.Length; i++)
            {
                // Characters above 127 become decimal references, so "é" (233) turns into "&#233;"
                // before the escaping below.
                if(s[i] > 127)
                {
                    sb.Append("&#");
                    string ch = string.Format("{0}", (int)s[i]);
                    for(int j=0; j<ch.Length; j++)
                    {
                        sb.Append(ch[j]);
                    }
                    sb.Append(";");
                }else
                {
                    sb.Append(s[i]);
                }
            }    
            // The percent sign is replaced first so the %2B and %26 added afterwards are not
            // escaped again; the ampersand in each "&#" reference is also escaped, so "é" is sent
            // as "%26#233;" and "a+b%" as "a%2Bb%25".
            return sb.ToString().Replace("%", "%25").Replace("+", "%2B").Replace("&", "%26");
        }
        
        /// <summary>
        /// Makes a POST request using the vPhone API. This function
        /// uses the setting defined above, so to change the
        /// version number you have to recompile this library.
        /// </summary>
        private static CellData POST(string post)
        {
            WebRequest request = WebRequest.Create(IPhone.addr);
            request.Method = "POST";

            //we are sending html encoded data
            request.ContentType = "application/x-www-form-urlencoded";            
            // Timeout is in milliseconds and covers obtaining the request stream and the response.
            request.Timeout = TimeOut;

            if(OnSendMSG != null)
            {
                // Raised with the full body before any network write, so observers see the request
                // even when the send later fails.
                OnSendMSG(post);
            }
            //write out post info
            StreamWriter writer = new StreamWriter(request.GetRequestStream());
            try
            {
                writer.Write(post);
            }
            finally
            {
                // Closing the writer finishes the request body; GetResponse below must run only
                // after this.
                writer.Close();
            }


            //make a post back to the server
            WebResponse response = request.GetResponse();

            //get back a reader for the response stream
            StreamReader reader = new StreamReader(response.GetResponseStream());
            
            // The whole reply is buffered as a string so it can be both passed to OnReceiveMSG and
            // parsed.
            string result = reader.ReadToEnd();
            reader.Close();
            response.Close();

                    //open a reader for the returned string
            StringReader sr = new StringReader(result);


            if(OnReceiveMSG != null)
            {
                // Raised with the raw text before parsing, so a reply that fails to parse is still
                // visible to observers.
                OnReceiveMSG(result);
            }


			CellData d = new CellData();
			
			// Only parse failures are wrapped in PostException together with the sent body;
			// network errors from GetResponse propagate unchanged.
			try
			{
				//try opening a string
				d.ReadXml(sr);
			}catch(Exception err)
			{
				//some kind of parsing error
				throw new PostException(post, err);
			}
			
			//return the response
			return d;
			
		}

		/// <summary>
		/// Retrieves information about the username and password
		/// </summary>
		public static CellData GetDetails( string username, string password )
		{
			string post = 
				"version={0}&clientinfo={1}&username={2}&password={3}";

			// The username is escaped, but the password needs no escaping because its hash
			// contains only hex digits.
			post = String.Format(post, version, secret_key, Uri.EscapeDataString(username),
				HashPassword(password) 
				);

			return POST(post);
		}		

		/// <summary>
		/// Attempts to make a call returns successful and the status field equal to
		/// "Call initiated" if it works.
		/// </summary>
		public static CellData MakeCall( string username, 
            string password, string src_num, string dst_num, 
			string pin_type 
			)
		{
			// The numbers and pin_type are escaped so characters such as + or & in them cannot
			// break the form fields.
			string post = "version={0}&clientinfo={1}&username={2}&password={3}&src_num={4}&dst_num={5}&pin_type={6}";
			post = String.Format(post, version, secret_key, 
				Uri.EscapeDataString(username), HashPassword(password), Uri.EscapeDataString(src_num), 
                Uri.EscapeDataString(dst_num), Uri.EscapeDataString(pin_type));

			return POST(post);
		}
		
		public static CellData AddContact(string username,
			string password,
			string nick,
			string number
			)
		{
			// action=a marks an add; DeleteContact sends the same fields with action=d.
			string post = "version={0}&clientinfo={1}&username={2}&password={3}&action=a&old_e_dst_nick=&old_e_dst_num&e_dst_nick={4}&e_dst_num={5}";

			post = String.Format(post, version, secret_key, Uri.EscapeDataString(username),
				HashPassword(password), Uri.EscapeDataString(nick), Uri.EscapeDataString(number));
			
			return POST(post);

		}
				
		public static CellData DeleteContact(
			string username,
			string password,
			string nick,
			string number
			)
		{
			string post = "version={0}&clientinfo={1}&username={2}&password={3}&action=d&old_e_dst_nick=&old_e_dst_num&e_dst_nick={4}&e_dst_num={5}";
			
			 
			post = String.Format(post, version, secret_key, Uri.EscapeDataString(username),
				HashPassword(password), Uri.EscapeDataString(nick), Uri.EscapeDataString(number));
			
			return POST(post);
		}
				
		public static CellData UpdateContact(
			string username,
			string password,
			string oldnick,
			string oldnumber,
			string newnick,
			string newnumber
			)
		{
			// If the delete reports any errors, the add is skipped and the delete's result is
			// returned. If the delete succeeds and the add then fails, the old contact stays
			// removed.
			CellData d = DeleteContact(username, password, oldnick, oldnumber);
			if(d.Errors.Count > 0)
				return d;
			return AddContact(username, password, newnick, newnumber);
		}
				

		public static CellData AddRegisteredNumber(
			string username,
			string password,
			string number
			)
		{
			// The old_e_src_num field is sent empty; the action letter selects add here and delete
			// in DeleteRegisteredNumber.
			string post = "version={0}&clientinfo={1}&username={2}&password={3}&action=a&old_e_src_num=&e_src_num={4}";
			
			post = String.Format(post, version, secret_key, Uri.EscapeDataString(username),
				HashPassword(password), Uri.EscapeDataString(number));
			
			return POST(post);
		}
				
		public static CellData DeleteRegisteredNumber(
			string username,
			string password,
			string number
			)
		{
			string post = "version={0}&clientinfo={1}&username={2}&password={3}&action=d&old_e_src_num=&e_src_num={4}";
			
			post = String.Format(post, version, secret_key, Uri.EscapeDataString(username),
				HashPassword(password), Uri.EscapeDataString(number));
			
			return POST(post);
		}
				
		public static CellData UpdateRegisteredNumber(
			string username,
			string password,
			string oldnumber,
			string newnumber
			)
		{
			// Uses the same delete-then-add order as UpdateContact. A failed add leaves the old
			// number deleted.
			CellData d = DeleteRegisteredNumber(username, password, oldnumber);
			if(d.Errors.Count > 0)
				return d;
			return AddRegisteredNumber(username, password, newnumber);
		}
				
		public static CellData RechargeNow(
			string username,
			string password,
			string pin_type,
			double amount
			)
		{
			string post = "version={0}&clientinfo={1}&username={2}&password={3}&recharge_now=1&pin_type={4}&amount={5}";
			
			// InvariantCulture keeps the decimal point fixed, so 12.5 is sent as "12.5" even where
			// the current culture would write "12,5".
			post = String.Format(post, version, secret_key, Uri.EscapeDataString(username),
				HashPassword(password), Uri.EscapeDataString(pin_type), amount.ToString(System.Globalization.CultureInfo.InvariantCulture));
			
			return POST(post);
		}
				
		public static CellData ListRechargeOptions(
			string username,
			string password,
			string pin_type
			)
		{
			string post = "version={0}&clientinfo={1}&username={2}&password={3}&list_recharge_options=1&pin_type={4}";
			
			post = String.Format(post, version, secret_key, Uri.EscapeDataString(username),
				HashPassword(password), Uri.EscapeDataString(pin_type));
			
			return POST(post);
		}
				
		public static CellData ListCalls(
			string username,
			string password
			)
		{
			// Only the list_calls flag distinguishes this request from GetDetails.
			string post = "version={0}&clientinfo={1}&username={2}&password={3}&list_calls=1";
			
			post = String.Format(post, version, secret_key, Uri.EscapeDataString(username),
				HashPassword(password));
			
			return POST(post);
		}
				
		public static CellData Disconnect(
			string username,
			string password,
			string call_id
			)
		{
			// The call_id parameter is sent under the field name call_record_id.
			string post = "version={0}&clientinfo={1}&username={2}&password={3}&call_record_id={4}";
			
			post = String.Format(post, version, secret_key, Uri.EscapeDataString(username),
				HashPassword(password), Uri.EscapeDataString(call_id));
			
			return POST(post);
		}
		
		/// <summary>
		/// Send an SMS message using the vPhone API.
		/// </summary>
		public static CellData SendSMS(
            string username,
			string password,
			string smsfrom,
			string smsto,
			string sms_pin_type,
			string sms_message
			)
		{
			string post = "version={0}&clientinfo={1}&username={2}&password={3}&sms_from={4}&sms_to={5}&sms_pin_type={6}&sms_message={7}";
			
			// The message body goes through PHPPostEncode instead of EscapeDataString, so
			// non-ASCII text reaches the server as character references.
			post = String.Format(post, version, secret_key, Uri.EscapeDataString(username),
				HashPassword(password), Uri.EscapeDataString(smsfrom), Uri.EscapeDataString(smsto), 
				Uri.EscapeDataString(sms_pin_type), PHPPostEncode(sms_message));
			
			return POST(post);
		}
		
		public static CellData SMSHistory(string username, string password)
		{			
			// This body is identical to the one ListSMSOut builds.
			string post = "version={0}&clientinfo={1}&username={2}&password={3}&list_sms_out=1";
			post = String.Format(post, version, secret_key, Uri.EscapeDataString(username),
				HashPassword(password));

			return POST(post);
		}		

		// url-encoded string containing the secret key for this post	
		public static CellData ListSMSNumbers(string username, string password)
		{
			// Version and clientinfo are written into the format string directly here, not taken
			// from the constants.
			string post = String.Format("version=4&clientinfo=[secret_key]&username={0}&password={1}&list_sms_reg_num=1",
			                            Uri.EscapeDataString(username), HashPassword(password));
			return POST(post);
		}
		
		public static CellData ListSMSOut(string username, string password)
		{
			// This builds the same list_sms_out request as SMSHistory, but with literal version
			// and key text.
			string post = String.Format("version=4&clientinfo=[secret_key]&username={0}&password={1}&list_sms_out=1",
			                            Uri.EscapeDataString(username), HashPassword(password));
			
			return POST(post);
		}		
	}
}
