// Stand-in for the kairo framework's ResourceManager: a pack of images, sprite sheets and sounds
// read from a jar. Only images named "<n>.png" are read from it (their size); everything else, and
// every slot of a blank pack, is a blank placeholder, so indexing code runs without the art.
using System.Text.RegularExpressions;
using kairo.unity.io;
using kairo.unity.util;

namespace kairo.unity.ui
{
	public class ResourceManager
	{
		/// <summary>Slots in each array when the pack names fewer.</summary>
		public const int PLACEHOLDER_SLOTS = 1024;
		private static readonly Regex pngName_ = new Regex(@"^(?:.*/)?(\d+)\.png$");

		public Image[] img;
		public Seb[] seb;
		public Sound[] sound;

		/// <summary>The names are the pack's entry folders on a device; packs here are flat.</summary>
		public ResourceManager(string imgDir, string sebDir, string soundDir, string a, string b, string c, string d)
		{
		}

		/// <summary>Loads the named file of the app's resources.</summary>
		public void Load(string name, int flags)
		{
			Load(Storage.Read(3, false, name), flags);
		}

		public void Load(byte[] data, int flags)
		{
			JarInflater jar = new JarInflater(data);
			img = new Image[PLACEHOLDER_SLOTS];
			seb = new Seb[PLACEHOLDER_SLOTS];
			sound = new Sound[PLACEHOLDER_SLOTS];
			for (int i = 0; i < PLACEHOLDER_SLOTS; i++)
			{
				img[i] = Image.CreateImage(0, 0, Image.Format.DEFAULT, Image.Filter.DEFAULT);
				seb[i] = new Seb();
				sound[i] = new Sound();
			}
			foreach (string name in jar.GetNames())
			{
				Match m = pngName_.Match(name);
				int n;
				if (m.Success && int.TryParse(m.Groups[1].Value, out n) && n < PLACEHOLDER_SLOTS)
					img[n] = Image.Load(jar.GetData(name));
			}
			jar.Close();
		}

		public void Dispose()
		{
			if (sound != null)
				foreach (Sound s in sound)
					s.Stop();
			img = null;
			seb = null;
			sound = null;
		}
	}
}
