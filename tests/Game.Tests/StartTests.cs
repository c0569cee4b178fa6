/*
 * Boots the shared program and checks that the first screen after the boot is the title and that
 * record 0, 0 reads back. It then points the resource folder at a copied archive with a rewritten
 * table, expects the boot's load to throw, and restores and reloads afterwards.
 */
using System;
using System.IO;
using System.IO.Compression;
using main;
using Xunit;

namespace Game.Tests
{
	public class StartTests
	{
		[Fact]
		public void BootReachesTitle()
		{
			GameRun.Start();
			AppData apdat = AppData.GetInstance();
			Assert.Same(apdat.frmTitle_, GameRun.FirstScreen);
			Assert.NotNull(kairo.unity.io.RecordStore.ReadRecord(0, 0));
		}

		/// <summary>A table that does not parse fails the boot's load, which the boot shows as its load error.</summary>
		[Fact]
		public void ATableThatDoesNotParseFailsTheLoad()
		{
			GameRun.Start();
			string res = Path.Combine(AppContext.BaseDirectory, "res"), broken = Path.Combine(Path.GetTempPath(), "game-tests-res-" + Environment.ProcessId);
			Directory.CreateDirectory(broken);
			// Every entry is copied unchanged except compatibility.txt, whose text is replaced.
			using (ZipArchive src = ZipFile.OpenRead(Path.Combine(res, "rs1_2.bin")))
			using (ZipArchive dst = ZipFile.Open(Path.Combine(broken, "rs1_2.bin"), ZipArchiveMode.Create))
				foreach (ZipArchiveEntry e in src.Entries)
					using (Stream i = e.Open(), o = dst.CreateEntry(e.FullName).Open())
						if (e.FullName == "compatibility.txt")
							o.Write(System.Text.Encoding.UTF8.GetBytes("menu&foods\nx&1\n"));
						else
							i.CopyTo(o);
			Environment.SetEnvironmentVariable("GAME_RES_DIR", broken);
			try
			{
				Assert.ThrowsAny<Exception>(() => AppData.GetInstance().frmBoot_.Load());
			}
			finally
			{
				// Later tests share the one started app, so the normal tables are loaded back.
				Environment.SetEnvironmentVariable("GAME_RES_DIR", null);
				AppData.GetInstance().frmBoot_.Load();
			}
		}
	}
}
