using System;
using System.Collections;

namespace SMS_Send
{
    /// <summary>
    /// Class for manipulating small SMS messages
    /// </summary>
    public class SMS
    {
        public enum SMSMode
        {
            GSM,
            UCS2
        }

        // Device only supports messages of this lengths
        const int GSM_LENGTH = 160;
        const int UCS2_LENGTH = 70;

        string mMessage;
        SMSMode mMode;
        string[] mPages;

        /// <summary>
        /// Create an SMS object representing this message
        /// </summary>
        /// <param name="msg"></param>
        public SMS(string msg)
        {
            mMessage = msg;

            int i;
            // Determine if it is a UCS2 or GSM message
            for (i = 0; i < msg.Length; i++)
            {
                // Any character greater than 127 is UCS2
                if (msg[i] > 127)
                    break;
            }

            int len;

            // The entire message was valid
            if (i == msg.Length)
            {
                mMode = SMSMode.GSM;
                len = GSM_LENGTH;
            }
            else
            {
                mMode = SMSMode.UCS2;
                len = UCS2_LENGTH;
            }

            // If it fits on one page, do not split it up
            if (msg.Length <= len)
            {
                mPages = new string[] { mMessage };
            }
            else
            {
                // Split the source message along spaces
                string[] parts = msg.Split(' ');

                // Build page lengths
                ArrayList parray = new ArrayList();
                i = 0;
                while (i < parts.Length)
                {
                    string tmp = "";
                    // Build a string out of the spaces, each text together with its
                    // trailing space can only be len - numpages" (where numpages is like "10/10 ") long
                    while (i < parts.Length && tmp.Length + parts[i].Length + " ".Length + "99/99 ".Length <= len)
                    {
                        // Every kept part gets a trailing space, so each page, including the last,
                        // ends with a space. Consecutive spaces yield empty parts that each add
                        // one space.
                        tmp += parts[i++] + " ";
                    }

                    // If this single word is too long to fit on a single page
                    if (tmp.Length == 0)
                    {
                        parray.Add(parts[i].Substring(0, len - "99/99 ".Length));
                        parts[i] = parts[i].Substring(len - "99/99 ".Length);
                    }
                    else
                    {
                        parray.Add(tmp);
                    }
                }

                // Build the array
                mPages = new string[parray.Count];
                for (i = 0; i < parray.Count; i++)
                {
                    // The reserved six characters hold prefixes up to "99/99 ".
                    mPages[i] = string.Format("{0}/{1} {2}", i + 1, parray.Count, parray[i].ToString());
                }
            }

        }

        /// <summary>
        /// List of pages that are a valid SMS message
        /// </summary>
        public string[] Pages
        {
            get { return mPages; }
        }

        /// <summary>
        /// Size of individual SMS pages that should be used.
        /// The last page of an SMS message may be shorter than this length
        /// </summary>
        public int PageSize
        {
            get
            {
                // The page size follows the mode chosen in the constructor, not the actual length
                // of any page.
                if (mMode == SMSMode.GSM)
                    return GSM_LENGTH;
                else
                    return UCS2_LENGTH;
            }
        }

        /// <summary>
        /// Encoding mode that is needed to send this SMS message
        /// </summary>
        public SMSMode Mode
        {
            get { return mMode; }
        }

        public string Source
        {
            get { return mMessage; }
        }
    }


}
