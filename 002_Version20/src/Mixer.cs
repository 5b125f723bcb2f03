/*
 * Wraps the Windows multimedia mixer API in winmm.dll so a program can read and set wave-out
 * volume, microphone mute and microphone input volume, and can point the wave-in recording
 * selector at the microphone. The constructor opens mixer device 0 and resolves each control ID
 * once. It asks for a line by component type, then for one control of a given type on that line.
 * The handle and IDs it stores are the shared state that every property and method uses
 * afterwards. For the recording selector it also reads each item's list text, looks up the line
 * behind each item and remembers the position of the microphone entry. Each value transfer wraps a
 * small unmanaged buffer in a details header, calls winmm, copies the result back and frees the
 * buffer.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Version2_0
{
    /// <summary>
    /// One instance holds one open mixer handle for its whole life, and all members rely on the
    /// control IDs that the constructor fills in.
    /// </summary>
    public class Mixer
    {
        /// <summary>
        /// The constructor and GetVolume compare return codes against this value, while GetControl
        /// compares against a literal 0, which is the same test.
        /// </summary>
        public const int MMSYSERR_NOERROR = 0;		// no error 
        public const int MAXPNAMELEN = 32;			// max product name length (including NULL)	
        /// <summary>
        /// These lengths set the fixed string buffers in the marshaled structs, so changing them
        /// changes the struct sizes and the cbStruct values sent to winmm.
        /// </summary>
        public const int MIXER_LONG_NAME_CHARS = 64;
        public const int MIXER_SHORT_NAME_CHARS = 16;

        /// <summary>
        /// The class sits in the top four bits of a control type, so masking a type with 0xF0000000
        /// yields one of these values.
        /// </summary>
        public enum ControlClass : int
        {
            MIXERCONTROL_CT_CLASS_CUSTOM  = 0x0,            // Custom controls
            MIXERCONTROL_CT_CLASS_FADER = unchecked((int)0x50000000), // Fader controls
            MIXERCONTROL_CT_CLASS_LIST  = unchecked((int)0x70000000), // List controls
            MIXERCONTROL_CT_CLASS_METER = 0x10000000,       // Meter controls
            MIXERCONTROL_CT_CLASS_NUMBER = 0x30000000,       // Number controls
            MIXERCONTROL_CT_CLASS_SLIDER = 0x40000000,       // Slider controls
            MIXERCONTROL_CT_CLASS_SWITCH = 0x20000000,       // Switch controls
            MIXERCONTROL_CT_CLASS_TIME   = 0x60000000,       // Time controls
        }

        public const int MIXER_GETCONTROLDETAILSF_VALUE = 0x00000000;

        /// <summary>
        /// Subclass bits only have meaning together with a class, which is why names from different
        /// classes share 0 and 0x01000000. C# allows these duplicate enum values, but converting
        /// one to text picks just one of the shared names.
        /// </summary>
        public enum MixerControl_CT_SC : int 
        {
            SWITCH_BOOLEAN  = 0x00000000,
            SWITCH_BUTTON   = 0x01000000,
            LIST_SINGLE     = 0x00000000,
            LIST_MULTIPLE   = 0x01000000,
            TIME_MICROSECS  = 0x00000000,
            TIME_MILLISECS  = 0x01000000,
            METER_POLLED    = 0x00000000,
        }

        public const int MIXER_SETCONTROLDETAILSF_VALUE = 0x00000000;

        // All flags that can be set in the dwFlags parameter of mixerGetID
        public const uint MIXER_OBJECTF_HANDLE = 0x80000000;
        public const uint MIXER_OBJECTF_MIXER = 0x00000000;
        /// <summary>
        /// 0x80000000 | 0 = 0x80000000, and passing it tells winmm that the first argument is the
        /// handle returned by mixerOpen rather than a device number.
        /// </summary>
        public const uint MIXER_OBJECTF_HMIXER = (MIXER_OBJECTF_HANDLE | MIXER_OBJECTF_MIXER);

        public const int MIXER_GETLINECONTROLSF_ALL = 0x00000000;
        /// <summary>
        /// ONEBYTYPE asks for the single control whose type is given in
        /// MIXERLINECONTROLS.dwControl, and it is the only mode GetControl and the constructor use.
        /// </summary>
        public const int MIXER_GETLINECONTROLSF_ONEBYTYPE = 0x00000002;

        public const int MIXERLINE_COMPONENTTYPE_DST_FIRST = 0x00000000;
        
		// Waveform-audio input (destination) line
        public const int MIXERLINE_COMPONENTTYPE_DST_WAVEIN = 0x00000007;
        // Speakers (destination) line
        public const int MIXERLINE_COMPONENTTYPE_DST_SPEAKERS = 0x00000004;

        // Waveform-audio output (source) line
        public const uint MIXERLINE_COMPONENTTYPE_SRC_WAVEOUT = ((MIXERLINE_COMPONENTTYPE_SRC_FIRST)+8);
        /// <summary>
        /// It is declared before the constants it sums, which C# allows for const fields.
        /// MULTIPLESELECT = 0x70000000 | 0x01000000 | 0x00010000 = 0x71010000, so this value is
        /// 0x71010001, equal to ControlType.MIXERCONTROL_CONTROLTYPE_MIXER.
        /// </summary>
        public const uint MIXERCONTROL_CONTROLTYPE_MIXER = ((MIXERCONTROL_CONTROLTYPE_MULTIPLESELECT)+1);
        public const uint MIXERCONTROL_CONTROLTYPE_MULTIPLESELECT = ((MIXERCONTROL_CT_CLASS_LIST | MIXERCONTROL_CT_SC_LIST_MULTIPLE | MIXERCONTROL_CT_UNITS_BOOLEAN));
        public const uint MIXERCONTROL_CT_CLASS_LIST = 0x70000000;
        public const uint MIXERCONTROL_CT_SC_LIST_MULTIPLE = 0x01000000;
        public const uint MIXERCONTROL_CT_UNITS_BOOLEAN = 0x00010000;
        public const int MIXERCONTROL_CT_CLASS_FADER = unchecked((int)0x50000000);
        public const int MIXERCONTROL_CT_UNITS_UNSIGNED = 0x00030000;
        public const int MIXERCONTROL_CONTROLTYPE_FADER = ((MIXERCONTROL_CT_CLASS_FADER | MIXERCONTROL_CT_UNITS_UNSIGNED));
        /// <summary>
        /// FADER = 0x50000000 | 0x00030000 = 0x50030000, so VOLUME is 0x50030001, the same as the
        /// enum value the constructor passes to GetControl.
        /// </summary>
        public const int MIXERCONTROL_CONTROLTYPE_VOLUME = ((MIXERCONTROL_CONTROLTYPE_FADER)+1);

        /// <summary>
        /// With this flag mixerGetControlDetails fills MIXERCONTROLDETAILS_LISTTEXT entries instead
        /// of control values. The constructor combines it with MIXER_OBJECTF_HMIXER to get
        /// 0x80000001.
        /// </summary>
        public const uint MIXER_GETCONTROLDETAILSF_LISTTEXT = (0x00000001);
        /// <summary>
        /// LINEID looks a line up by MIXERLINE.dwLineID, which the constructor's list walk uses.
        /// COMPONENTTYPE below looks it up by dwComponentType, which GetControl uses.
        /// </summary>
        public const uint MIXER_GETLINEINFOF_LINEID = 0x00000002;

        // Bit values
        public const uint MIXERCONTROL_CT_SC_LIST_SINGLE = 0x00000000;
        public const uint MIXERCONTROL_CONTROLTYPE_SINGLESELECT = ((MIXERCONTROL_CT_CLASS_LIST | MIXERCONTROL_CT_SC_LIST_SINGLE | MIXERCONTROL_CT_UNITS_BOOLEAN));
        /// <summary>
        /// MUX = (0x70000000 | 0 | 0x00010000) + 1 = 0x70010001, matching
        /// ControlType.MIXERCONTROL_CONTROLTYPE_MUX.
        /// </summary>
        public const uint MIXERCONTROL_CONTROLTYPE_MUX = ((MIXERCONTROL_CONTROLTYPE_SINGLESELECT)+1);
        public const uint MIXERLINE_COMPONENTTYPE_SRC_FIRST = 0x00001000;
        /// <summary>
        /// 0x1000 + 3 = 0x1003, and the wave-out source above is 0x1000 + 8 = 0x1008. Both are uint
        /// because they are stored into and compared with the uint MIXERLINE.dwComponentType.
        /// </summary>
        public const uint MIXERLINE_COMPONENTTYPE_SRC_MICROPHONE = ((MIXERLINE_COMPONENTTYPE_SRC_FIRST)+3);
        public const uint MIXER_GETLINEINFOF_COMPONENTTYPE = 0x00000003;

        /// <summary>
        /// mixerOpen returns this handle, every later winmm call receives it, and the finalizer
        /// closes it.
        /// </summary>
        private int m_hMixer;
        private int Microphone_Mute_ControlID;
        private int WaveOut_Volume_ControlID;
        /// <summary>
        /// The whole selector record is kept because SelectMicrophone and MicrophoneSelected need
        /// both its dwControlID and its cMultipleItems item count.
        /// </summary>
        private MIXERCONTROL WaveIn_MUX;
        /// <summary>
        /// The constructor's list walk sets this position of the microphone in the selector's item
        /// list, and it indexes the per-item boolean buffers. If no item is a microphone line it
        /// stays 0.
        /// </summary>
        private int WaveIn_MUX_MicrophoneIndex;
        /// <summary>
        /// This volume control belongs to the microphone line found through the selector, and it
        /// stays 0 if no such line is found.
        /// </summary>
        private int In_Microphone_Volume_ID;


        /// <summary>
        /// Each import returns an MMRESULT, with 0 meaning success. With no CharSet given,
        /// DllImport marshals as ANSI and binds the A-suffixed export when the plain name is
        /// absent, so the ByValTStr fields are laid out as single-byte text.
        /// </summary>
        [DllImport("winmm.dll")]
        private static extern int mixerGetLineInfo(int hmxobj, ref MIXERLINE pmxl, UInt32 fdwInfo);

        [DllImport("winmm.dll")]
        private static extern int mixerGetLineControls(int hmxobj, ref MIXERLINECONTROLS pmxlc, UInt32 fdwControls);

        [DllImport("winmm.dll")]
        private static extern int mixerGetControlDetails(int hmxobj, ref MIXERCONTROLDETAILS pmxcd, UInt32 fdwDetails);

        /// <summary>
        /// The constructor passes uMxId 0 to open the first mixer device, and a zero callback and
        /// fdwOpen, so no notifications are requested.
        /// </summary>
        [DllImport("winmm.dll")]
        private static extern int mixerOpen(out int phmx, int uMxId, int dwCallback, int dwInstance, int fdwOpen);

        [DllImport("winmm.dll")]
        private static extern int mixerGetNumDevs();

        [DllImport("winmm.dll")]
        private static extern int mixerClose(int hmx);

        [DllImport("winmm.dll")]
        private static extern int mixerSetControlDetails(int hmxobj, ref MIXERCONTROLDETAILS pmxcd, UInt32 fdwDetails);


        /// <summary>
        /// Each full type code is class, subclass, units and an index added together. For example,
        /// VOLUME 0x50030001 is the fader class 0x50000000 plus unsigned units 0x00030000 plus 1.
        /// </summary>
        public enum ControlType : int
        {
            MIXERCONTROL_CONTROLTYPE_CUSTOM  	= 0, // Custom control

            MIXERCONTROL_CONTROLTYPE_BASS 		= unchecked((int)0x50030002),
            MIXERCONTROL_CONTROLTYPE_EQUALIZER = unchecked((int)0x50030004),
            MIXERCONTROL_CONTROLTYPE_FADER = unchecked((int)0x50030000),
            MIXERCONTROL_CONTROLTYPE_TREBLE = unchecked((int)0x50030003),
            MIXERCONTROL_CONTROLTYPE_VOLUME = unchecked((int)0x50030001),

            MIXERCONTROL_CONTROLTYPE_MIXER = unchecked((int)0x71010001),
            MIXERCONTROL_CONTROLTYPE_MULTIPLESELECT = unchecked((int)0x71010000),
            MIXERCONTROL_CONTROLTYPE_MUX = unchecked((int)0x70010001),
            MIXERCONTROL_CONTROLTYPE_SINGLESELECT = unchecked((int)0x70010000),

            MIXERCONTROL_CONTROLTYPE_BOOLEANMETER = unchecked((int)0x10010000),
            MIXERCONTROL_CONTROLTYPE_PEAKMETER = unchecked((int)0x10020001),
            MIXERCONTROL_CONTROLTYPE_SIGNEDMETER = unchecked((int)0x10020000),
            MIXERCONTROL_CONTROLTYPE_UNSIGNEDMETER = unchecked((int)0x10030000),

            MIXERCONTROL_CONTROLTYPE_DECIBELS = unchecked((int)0x30040000),
            MIXERCONTROL_CONTROLTYPE_PERCENT = unchecked((int)0x30050000),
            MIXERCONTROL_CONTROLTYPE_SIGNED = unchecked((int)0x30020000),
            MIXERCONTROL_CONTROLTYPE_UNSIGNED = unchecked((int)0x30030000),

            MIXERCONTROL_CONTROLTYPE_PAN = unchecked((int)0x40020001),
            MIXERCONTROL_CONTROLTYPE_QSOUNDPAN = unchecked((int)0x40020002),
            MIXERCONTROL_CONTROLTYPE_SLIDER = unchecked((int)0x40020000),

            MIXERCONTROL_CONTROLTYPE_BOOLEAN = unchecked((int)0x20010000),
            MIXERCONTROL_CONTROLTYPE_BUTTON = unchecked((int)0x21010000),
            MIXERCONTROL_CONTROLTYPE_LOUDNESS = unchecked((int)0x20010004),
            MIXERCONTROL_CONTROLTYPE_MONO = unchecked((int)0x20010003),
            MIXERCONTROL_CONTROLTYPE_MUTE = unchecked((int)0x20010002),
            MIXERCONTROL_CONTROLTYPE_ONOFF = unchecked((int)0x20010001),
            MIXERCONTROL_CONTROLTYPE_STEREOENH = unchecked((int)0x20010005),

            MIXERCONTROL_CONTROLTYPE_MICROTIME = unchecked((int)0x60030000),
            MIXERCONTROL_CONTROLTYPE_MILLITIME = unchecked((int)0x61030000),
        }

        /// <summary>
        /// Units occupy bits 16 to 19 of a control type, such as the 0x00030000 inside VOLUME.
        /// </summary>
        public enum ControlUnits : int
        {
            MIXERCONTROL_CT_UNITS_CUSTOM = 0x00000000,
            MIXERCONTROL_CT_UNITS_UNSIGNED = 0x00030000,
            MIXERCONTROL_CT_UNITS_BOOLEAN = 0x00010000,
            MIXERCONTROL_CT_UNITS_SIGNED = 0x00020000,
            MIXERCONTROL_CT_UNITS_DECIBELS = 0x00040000,
            MIXERCONTROL_CT_UNITS_PERCENT = 0x00050000,
        }

        /// <summary>
        /// Both getting and setting details pass this header by ref. The caller allocates and frees
        /// the paDetails buffer. Here cChannels is always 1, so the buffer holds one entry, or item
        /// entries when item carries a list count.
        /// </summary>
        public struct MIXERCONTROLDETAILS
        {
            public Int32 cbStruct;		// size in bytes of MIXERCONTROLDETAILS
            public Int32 dwControlID;	// control id to get/set details on
            public Int32 cChannels;	// number of channels in paDetails array
            /// <summary>
            /// For the selector this holds cMultipleItems, so winmm returns one entry per list
            /// item. For single-value controls it is 0.
            /// </summary>
            public Int32 item;
            public Int32 cbDetails;	// size of _one_ details_XX struct
            public IntPtr paDetails;	// pointer to array of details_XX structs
        };

        /// <summary>
        /// The getters here treat only an exact 1 as set.
        /// </summary>
        private struct MIXERCONTROLDETAILS_BOOLEAN
        {
            public int fValue;
        }

        /// <summary>
        /// Each entry is 4 + 4 + 64 = 72 bytes, which is the stride the constructor uses. For
        /// selector items the constructor treats dwParam1 as the line ID of the source behind the
        /// item.
        /// </summary>
        private struct MIXERCONTROLDETAILS_LISTTEXT
        {
            public Int32 dwParam1;
            public Int32 dwParam2;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MIXER_LONG_NAME_CHARS)]
            public string szName;
        }

        public struct MIXERCONTROLDETAILS_UNSIGNED
        {
            public Int32 dwValue;
        }

        /// <summary>
        /// The header is 20 bytes, the names add 16 + 64, and twelve ints follow szName, giving 148
        /// bytes in all. GetControl reports that size in cbStruct and cbmxctrl.
        /// </summary>
        public struct MIXERCONTROL
        {
            public Int32 cbStruct;
            public Int32 dwControlID;
            public ControlType dwControlType;
            public Int32 fdwControl;
            public Int32 cMultipleItems;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MIXER_SHORT_NAME_CHARS)]
            public System.String szShortName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MIXER_LONG_NAME_CHARS)]
            public System.String szName;
            // METERS aren't straight listed, its a union!
            public Int32 lMinimum;
            /// <summary>
            /// lMinimum and lMaximum give the raw range that the volume values are read and written
            /// in. The reserved fields only keep the record at its full size.
            /// </summary>
            public Int32 lMaximum;
            public Int32 reserved;
            public Int32 reserved1;
            public Int32 reserved2;
            public Int32 reserved3;
            public Int32 reserved4;
            public Int32 reserved5;
            public Int32 reserved6;
            public Int32 reserved7;
            public Int32 reserved8;
            public Int32 reserved9;
        }

        /// <summary>
        /// The fields up to szName describe the line, and dwType through szPname describe its
        /// target device, for 168 bytes in all. A query sets cbStruct plus either dwComponentType
        /// or dwLineID, depending on the flag passed to mixerGetLineInfo.
        /// </summary>
        public struct MIXERLINE
        {
            public Int32 cbStruct;
            public Int32 dwDestination;
            public Int32 dwSource;
            public Int32 dwLineID;
            public Int32 fdwLine;
            public Int32 dwUser;
            public UInt32 dwComponentType;
            public Int32 cChannels;
            public Int32 cConnections;
            public Int32 cControls;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MIXER_SHORT_NAME_CHARS)]
            public System.String szShortName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MIXER_LONG_NAME_CHARS)]
            public System.String szName;
            public Int32 dwType;
            public Int32 dwDeviceID;
            public UInt16 wMid;
            public UInt16 wPid;
            public Int32 vDriverVersion;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAXPNAMELEN)]
            public string szPname;
        }

        /// <summary>
        /// Under ONEBYTYPE, dwControl names the wanted control type, and pamxctrl must point at
        /// cControls × cbmxctrl bytes, which here is one 148-byte MIXERCONTROL.
        /// </summary>
        public struct MIXERLINECONTROLS
        {
            public Int32 cbStruct;
            public Int32 dwLineID;
            public ControlType dwControl;
            public Int32 cControls;
            public Int32 cbmxctrl;
            public IntPtr pamxctrl;
        }		

		// Check online documentation at http://msdn.microsoft.com/en-us/library/ms712444(VS.85).aspx


        public int WaveVolume
        {
            // The value is in the wave-out volume control's raw units, passed through GetVolume
            // and SetVolume with no scaling.
            get 
            {
                return GetVolume(WaveOut_Volume_ControlID);
            }
            set
            {
                SetVolume(WaveOut_Volume_ControlID, value);
            }
        }

        public int InputMicrophoneVolume
        {
            // This uses the control ID the constructor found on the microphone line behind the
            // recording selector.
            get
            {
                return GetVolume(In_Microphone_Volume_ID);
            }
            set
            {
                SetVolume(In_Microphone_Volume_ID, value);
            }
        }


        public bool MicrophoneMuted
        {
            get 
            {
                // Mute is a single-value control, so the getter reads one 4-byte boolean entry
                // with item 0.
                MIXERCONTROLDETAILS Details = new MIXERCONTROLDETAILS();
                Details.cbStruct = Marshal.SizeOf(Details);
                Details.cChannels = 1;
                Details.item = 0;
                Details.dwControlID = Microphone_Mute_ControlID;
                Details.cbDetails = Marshal.SizeOf(typeof(MIXERCONTROLDETAILS_BOOLEAN));
                Details.paDetails = Marshal.AllocCoTaskMem(Details.cbDetails);

                mixerGetControlDetails(m_hMixer, ref Details, MIXER_GETCONTROLDETAILSF_VALUE);

                MIXERCONTROLDETAILS_BOOLEAN mcdbool = (MIXERCONTROLDETAILS_BOOLEAN)
                    Marshal.PtrToStructure(Details.paDetails,
                                typeof(MIXERCONTROLDETAILS_BOOLEAN));

                // The entry has already been copied into the managed struct, so the buffer can be
                // freed before the test.
                Marshal.FreeCoTaskMem(Details.paDetails);
                // Only exactly 1 reads as muted.
                if(mcdbool.fValue!=1)
                    return false;
                else
                    return true;
            }
            set
            {
                MIXERCONTROLDETAILS_BOOLEAN mcdbool = new MIXERCONTROLDETAILS_BOOLEAN();
                mcdbool.fValue = (value)?1:0;
                MIXERCONTROLDETAILS Details = new MIXERCONTROLDETAILS();
                Details.cbStruct = Marshal.SizeOf(Details);
                Details.cChannels = 1;
                Details.item = 0;
                Details.dwControlID = Microphone_Mute_ControlID;
                Details.cbDetails = Marshal.SizeOf(typeof(MIXERCONTROLDETAILS_BOOLEAN));
                Details.paDetails = Marshal.AllocCoTaskMem(Details.cbDetails);

                // The set call reads the new state from paDetails, so it must be copied there
                // first.
                Marshal.StructureToPtr(mcdbool, Details.paDetails, true);

                mixerSetControlDetails(m_hMixer, ref Details, MIXER_SETCONTROLDETAILSF_VALUE);

                Marshal.FreeCoTaskMem(Details.paDetails);
            }
        }


        public Mixer()
        {
            
            // With no mixer device present, construction fails before mixerOpen is tried.
            int numDevs = mixerGetNumDevs();
            if (numDevs == 0)
                throw new System.Exception("No devices detected");
            
            // Any nonzero result from opening device 0 aborts construction.
            int retval = mixerOpen(out m_hMixer, 0 , 0, 0, 0);
            if(retval!=0)
                throw new Exception("Error opening mixer");

            // GetControl throws when a line or control lookup fails, so a mixer without any one of
            // these three controls cannot be constructed.
            WaveOut_Volume_ControlID = 
                GetControl(MIXERLINE_COMPONENTTYPE_SRC_WAVEOUT, ControlType.MIXERCONTROL_CONTROLTYPE_VOLUME).dwControlID;
            
            Microphone_Mute_ControlID =
                GetControl(MIXERLINE_COMPONENTTYPE_SRC_MICROPHONE, ControlType.MIXERCONTROL_CONTROLTYPE_MUTE).dwControlID;
            
            // Lets try to get the MUX control
            WaveIn_MUX = GetControl(MIXERLINE_COMPONENTTYPE_DST_WAVEIN, ControlType.MIXERCONTROL_CONTROLTYPE_MUX);

            // Get the ButtonList..
            MIXERCONTROLDETAILS details = new MIXERCONTROLDETAILS();
            details.cbStruct = Marshal.SizeOf(details);
            details.dwControlID = WaveIn_MUX.dwControlID;
            details.cChannels = 1;
            // item carries the list count, so the buffer holds cMultipleItems entries of 72 bytes
            // each; 5 items, for example, need 360 bytes.
            details.item = WaveIn_MUX.cMultipleItems;

            details.cbDetails = Marshal.SizeOf(typeof(MIXERCONTROLDETAILS_LISTTEXT));
            details.paDetails = Marshal.AllocCoTaskMem(details.cbDetails * details.item);

            int retval2 = 
                mixerGetControlDetails(m_hMixer, ref details, MIXER_OBJECTF_HMIXER | MIXER_GETCONTROLDETAILSF_LISTTEXT);

            // Without the list text there are no line IDs to match, so no entry is read.
            for (int i = 0; retval2 == MMSYSERR_NOERROR && i < WaveIn_MUX.cMultipleItems; i++)
            {
                // Entry i starts at i × 72 bytes. Adding through ToInt64 keeps the offset
                // arithmetic correct for 64-bit pointers.
                MIXERCONTROLDETAILS_LISTTEXT DetailsData = (MIXERCONTROLDETAILS_LISTTEXT)
                    Marshal.PtrToStructure(new IntPtr(details.paDetails.ToInt64() + i * details.cbDetails),
                    typeof(MIXERCONTROLDETAILS_LISTTEXT));
                
                MIXERLINE Mixerline = new MIXERLINE();
                Mixerline.cbStruct = Marshal.SizeOf(Mixerline);
                Mixerline.dwLineID = DetailsData.dwParam1;
                // Each item is looked up by line ID to learn its component type.
                int retval3 = mixerGetLineInfo(m_hMixer, ref Mixerline, MIXER_OBJECTF_HMIXER | MIXER_GETLINEINFOF_LINEID);

                // Is this the one we're after?
                if (retval3 == MMSYSERR_NOERROR)
                    if (Mixerline.dwComponentType == MIXERLINE_COMPONENTTYPE_SRC_MICROPHONE)
                    {
                        // If several items are microphone lines, each later match overwrites both
                        // the index and the volume control ID.
                        WaveIn_MUX_MicrophoneIndex = i;                       
                        // This is the line I want, Get the line volume control..
                        MIXERCONTROL Mixercontrol = new MIXERCONTROL();
                        MIXERLINECONTROLS mlc = new MIXERLINECONTROLS();

                        Mixercontrol.cbStruct = Marshal.SizeOf(Mixercontrol);
                        mlc.cbStruct = Marshal.SizeOf(mlc);
                        mlc.dwLineID = Mixerline.dwLineID;
                        mlc.dwControl = ControlType.MIXERCONTROL_CONTROLTYPE_VOLUME;
                        mlc.cControls = 1;
                        mlc.cbmxctrl = Marshal.SizeOf(Mixercontrol);
                        mlc.pamxctrl = Marshal.AllocCoTaskMem(Marshal.SizeOf(Mixercontrol));
                        // The control record is pre-filled with its cbStruct before winmm writes
                        // into the buffer.
                        Marshal.StructureToPtr(Mixercontrol, mlc.pamxctrl, true);

                        int hr = mixerGetLineControls(m_hMixer, ref mlc, MIXER_OBJECTF_HMIXER | MIXER_GETLINECONTROLSF_ONEBYTYPE);

                        // Both the control buffer and the list-text buffer are freed before the
                        // exception leaves the constructor.
                        if (hr != 0)
                        {
                            Marshal.FreeCoTaskMem(mlc.pamxctrl);
                            Marshal.FreeCoTaskMem(details.paDetails);
                            throw new System.Exception("Unable to access controls");
                        }

                        Mixercontrol = (MIXERCONTROL)Marshal.PtrToStructure(mlc.pamxctrl,
                                typeof(MIXERCONTROL));
                        In_Microphone_Volume_ID = Mixercontrol.dwControlID;
                        Marshal.FreeCoTaskMem(mlc.pamxctrl);
                    }                   
                       
                // End if match.
            }

            // The list-text buffer is freed whether or not the list-text call succeeded.
            Marshal.FreeCoTaskMem(details.paDetails);
        }

        ~Mixer()
        {
            // The handle stays open until the garbage collector finalizes this object.
            mixerClose(m_hMixer);
        }

        /// <summary>
        /// Looks up the line winmm returns for ComponentType, then asks for the one control of type
        /// ct on that line. It returns the filled record, or throws after freeing its buffer if
        /// either lookup fails.
        /// </summary>
        private MIXERCONTROL GetControl(UInt32 ComponentType, ControlType ct)
        {
            MIXERLINE ml = new MIXERLINE();
            ml.cbStruct = Marshal.SizeOf(ml);
            ml.dwComponentType = ComponentType;
            int hr = mixerGetLineInfo(m_hMixer, ref ml, MIXER_OBJECTF_HMIXER | MIXER_GETLINEINFOF_COMPONENTTYPE);
            
            if (hr != 0)
               throw new System.Exception("Unable to access line");
            
            MIXERCONTROL MixerControl = new MIXERCONTROL();
            MIXERLINECONTROLS mlc = new MIXERLINECONTROLS();
            MixerControl.cbStruct = Marshal.SizeOf(MixerControl);
            mlc.cbStruct = Marshal.SizeOf(mlc);
            mlc.dwLineID = ml.dwLineID;
            mlc.dwControl = ct;
            mlc.cControls = 1;
            mlc.cbmxctrl = Marshal.SizeOf(MixerControl);
            mlc.pamxctrl = Marshal.AllocCoTaskMem(mlc.cbmxctrl);
            Marshal.StructureToPtr(MixerControl, mlc.pamxctrl, true);
            hr = mixerGetLineControls(m_hMixer, ref mlc, MIXER_OBJECTF_HMIXER | MIXER_GETLINECONTROLSF_ONEBYTYPE);
            
            if (hr != 0)
            {
               Marshal.FreeCoTaskMem(mlc.pamxctrl);
               throw new System.Exception("Unable to access controls");
            }

            // The result is copied back into managed memory before the buffer is released.
            MixerControl = (MIXERCONTROL)Marshal.PtrToStructure(mlc.pamxctrl, typeof(MIXERCONTROL));
            Marshal.FreeCoTaskMem(mlc.pamxctrl);
            return MixerControl;
        }

        /// <summary>
        /// Reads one channel of an unsigned control, treating all channels as one value. The result
        /// is in raw control units, whose range the control reports in lMinimum and lMaximum. A
        /// failed read throws.
        /// </summary>
        private int GetVolume(int contolID)
        {
            MIXERCONTROLDETAILS Details = new MIXERCONTROLDETAILS();
            Details.cbStruct = Marshal.SizeOf(Details);
            Details.cChannels = 1;
            Details.item = 0;
            Details.dwControlID = contolID;
            Details.cbDetails = Marshal.SizeOf(typeof(MIXERCONTROLDETAILS_UNSIGNED));
            Details.paDetails = Marshal.AllocCoTaskMem(Details.cbDetails);

            int retval = mixerGetControlDetails(m_hMixer, ref Details, MIXER_GETCONTROLDETAILSF_VALUE);

            MIXERCONTROLDETAILS_UNSIGNED mcdu = (MIXERCONTROLDETAILS_UNSIGNED)
                    Marshal.PtrToStructure(Details.paDetails,
                                typeof(MIXERCONTROLDETAILS_UNSIGNED));

            // The buffer is freed before the check so it is released on failure too; in that case
            // the value just read is discarded.
            Marshal.FreeCoTaskMem(Details.paDetails);
            if (retval != MMSYSERR_NOERROR)
                throw new System.Exception("Unable to read control");
            return mcdu.dwValue;
        }

        /// <summary>
        /// Writes Value as one unsigned entry for the whole control, unchanged, so it is
        /// interpreted in the control's raw lMinimum..lMaximum range.
        /// </summary>
        private void SetVolume(int controlID, int Value)
        {
            MIXERCONTROLDETAILS_UNSIGNED mcdu = new MIXERCONTROLDETAILS_UNSIGNED();
            mcdu.dwValue = Value;
            MIXERCONTROLDETAILS Details = new MIXERCONTROLDETAILS();
            Details.cbStruct = Marshal.SizeOf(Details);
            Details.cChannels = 1;
            Details.item = 0;
            Details.dwControlID = controlID;
            Details.cbDetails = Marshal.SizeOf(typeof(MIXERCONTROLDETAILS_UNSIGNED));
            Details.paDetails = Marshal.AllocCoTaskMem(Details.cbDetails);
            Marshal.StructureToPtr(mcdu, Details.paDetails, true);

            mixerSetControlDetails(m_hMixer, ref Details, MIXER_SETCONTROLDETAILSF_VALUE);

            Marshal.FreeCoTaskMem(Details.paDetails);
        }

        /// <summary>
        /// Rewrites the selector's whole boolean array so that only the microphone entry is 1. With
        /// 4 items and a microphone index of 2, for example, it sends {0,0,1,0} in a 16-byte
        /// buffer.
        /// </summary>
        public void SelectMicrophone()
        {
            MIXERCONTROLDETAILS details = new MIXERCONTROLDETAILS();
            details.cbStruct = Marshal.SizeOf(details);
            details.dwControlID = WaveIn_MUX.dwControlID;
            details.cChannels = 1;
            details.item = WaveIn_MUX.cMultipleItems;

            details.cbDetails = Marshal.SizeOf(typeof(MIXERCONTROLDETAILS_BOOLEAN));
            details.paDetails = Marshal.AllocCoTaskMem(details.cbDetails * details.item);

            // The current values are read first, so the buffer starts out holding the selector's
            // existing state.
            mixerGetControlDetails(m_hMixer, ref details, MIXER_OBJECTF_HMIXER | MIXER_GETCONTROLDETAILSF_VALUE);

            MIXERCONTROLDETAILS_BOOLEAN DetailsData = (MIXERCONTROLDETAILS_BOOLEAN)
                    Marshal.PtrToStructure(new IntPtr(details.paDetails.ToInt64() + WaveIn_MUX_MicrophoneIndex * details.cbDetails),
                    typeof(MIXERCONTROLDETAILS_BOOLEAN));
            
            // Every entry is cleared, because a single-select list should have only one item set.
            for (int j = 0; j < WaveIn_MUX.cMultipleItems; j++)
            {
                DetailsData= new MIXERCONTROLDETAILS_BOOLEAN();
                Marshal.StructureToPtr(DetailsData, new IntPtr(details.paDetails.ToInt64() + j * details.cbDetails),
                    true);
            }
            DetailsData = new MIXERCONTROLDETAILS_BOOLEAN();
            DetailsData.fValue = 1;
            // The microphone entry is set last, so it survives the clearing loop.
            Marshal.StructureToPtr(DetailsData, new IntPtr(details.paDetails.ToInt64() + WaveIn_MUX_MicrophoneIndex * details.cbDetails),
                    true);

            // The whole array goes back in one call, with item still set to the list count.
            mixerSetControlDetails(m_hMixer, ref  details , MIXER_OBJECTF_HMIXER | MIXER_SETCONTROLDETAILSF_VALUE);

            Marshal.FreeCoTaskMem(details.paDetails);
        }

        /// <summary>
        /// Reads the same per-item boolean array as SelectMicrophone and reports whether the
        /// microphone's entry is exactly 1.
        /// </summary>
        public bool MicrophoneSelected
        {
            get
            {
                MIXERCONTROLDETAILS details = new MIXERCONTROLDETAILS();
                details.cbStruct = Marshal.SizeOf(details);
                details.dwControlID = WaveIn_MUX.dwControlID;
                details.cChannels = 1;
                details.item = WaveIn_MUX.cMultipleItems;

                details.cbDetails = Marshal.SizeOf(typeof(MIXERCONTROLDETAILS_BOOLEAN));
                details.paDetails = Marshal.AllocCoTaskMem(details.cbDetails * details.item);

                mixerGetControlDetails(m_hMixer, ref details, MIXER_OBJECTF_HMIXER | MIXER_GETCONTROLDETAILSF_VALUE);

                MIXERCONTROLDETAILS_BOOLEAN DetailsData = (MIXERCONTROLDETAILS_BOOLEAN)
                        Marshal.PtrToStructure(new IntPtr(details.paDetails.ToInt64() + WaveIn_MUX_MicrophoneIndex * details.cbDetails),
                        typeof(MIXERCONTROLDETAILS_BOOLEAN));
                Marshal.FreeCoTaskMem(details.paDetails);
                if(DetailsData.fValue!=1)
                    return false;
                return true;
            }
        }
    }
}
