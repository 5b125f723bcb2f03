using System;
using System.Runtime.InteropServices;
namespace Version2_0
{
	/// <summary>
	/// Plays .wav files through winmm's PlaySound.
	/// </summary>
	public class WAVSounds
	{
		public const System.Int32 SND_ASYNC = 0x0001;
		public const System.Int32 SND_LOOP = 0x0008;
		public const System.Int32 SND_NOSTOP = 0x0010;
		public const System.Int32 SND_FILENAME = 0x00020000;

		[ DllImport( "winmm.dll" ) ]
		private static extern bool PlaySound( string pszSound, IntPtr hmod, int fdwSound );

		/// <summary>
		/// With SND_LOOP the sound repeats until StopPlay or another sound; with SND_NOSTOP a
		/// playing sound is left alone and this one is not played.
		/// </summary>
		public static void Play( string file, int flags )
		{
			PlaySound( file, IntPtr.Zero, flags | SND_FILENAME );
		}

		public static void StopPlay()
		{
			// A null sound stops the one playing.
			PlaySound( null, IntPtr.Zero, 0 );
		}
	}
}
