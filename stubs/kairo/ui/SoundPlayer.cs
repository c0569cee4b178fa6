// Stand-in for the kairo framework's sound playback: nothing is heard. A looping sound counts as
// playing until stopped; any other sound ends at once.
namespace kairo.unity.ui
{
	public class Sound
	{
		public const int STATE_STOP = 0;
		public const int STATE_PLAY = 2;
		private int loop_;
		private int type_;
		private int state_;

		/// <summary>-1 loops for ever; 0 plays once.</summary>
		public void SetLoop(int loop)
		{
			loop_ = loop;
		}

		/// <summary>0 music, 1 sound effect: which volume channel it plays on.</summary>
		public void SetSoundType(int type)
		{
			type_ = type;
		}

		public int GetState()
		{
			return state_;
		}

		internal void Start()
		{
			state_ = loop_ != 0 ? STATE_PLAY : STATE_STOP;
		}

		public void Stop()
		{
			state_ = STATE_STOP;
		}
	}

	public class SoundPlayer
	{
		private static readonly SoundPlayer instance_ = new SoundPlayer();
		private readonly int[] volume_ = { 255, 255 };
		private readonly bool[] mute_ = new bool[2];

		public static SoundPlayer GetInstance()
		{
			return instance_;
		}

		/// <summary>channel 0 music, 1 effects; volume 0..255.</summary>
		public void SetVolume(int channel, int volume)
		{
			volume_[channel] = volume;
		}

		public void SetMute(int channel, bool mute)
		{
			mute_[channel] = mute;
		}

		/// <summary>Applies the volumes and mutes set to the sounds playing (none are heard here).</summary>
		public void ReflectVolumeAndMute()
		{
		}

		public void Play(Sound sound)
		{
			if (sound != null)
				sound.Start();
		}
	}
}
