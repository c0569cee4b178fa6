// Stand-in for the kairo framework's RecordStore (MIDP style numbered records). Store 1 is the
// read-only resource store: record n is the file rs1_<n>.bin (or rs1_<n>.jar, or a folder
// rs1_<n>/ that is zipped on reading) in the resource folder; a missing one reads as a blank
// placeholder (no bytes). Every other store is saved as files rs<store>_<n>.bin in the save folder.
using System.IO;
using System.IO.Compression;

namespace kairo.unity.io
{
	public class RecordStore
	{
		public const int RESOURCE_STORE = 1;
		private static readonly object lock_ = new object();
		private readonly int id_;
		private bool closed_;

		private RecordStore(int id)
		{
			id_ = id;
		}

		/// <summary>(Re)creates store 0, the save store, holding just its empty record 0 (the system record).</summary>
		public static void CreateRecordStore()
		{
			lock (lock_)
			{
				RecordStore rs = new RecordStore(0);
				rs.RemoveAllRecord();
				rs.AddRecord(0);
			}
		}

		public static RecordStore OpenRecordStore(int id)
		{
			return new RecordStore(id);
		}

		public static byte[] ReadRecord(int store, int record)
		{
			return new RecordStore(store).ReadRecord(record);
		}

		public void CloseRecordStore()
		{
			closed_ = true;
		}

		private string SavePath(int record)
		{
			return Path.Combine(Folders.Save, "rs" + id_ + "_" + record + ".bin");
		}

		private void CheckWritable()
		{
			if (closed_)
				throw new IOException("record store " + id_ + " is closed");
			if (id_ == RESOURCE_STORE)
				throw new IOException("record store 1 (resources) is read-only");
		}

		/// <summary>A copy of the record's bytes; a record that was never added is an error.</summary>
		public byte[] ReadRecord(int record)
		{
			if (closed_)
				throw new IOException("record store " + id_ + " is closed");
			if (id_ == RESOURCE_STORE)
				return ReadResource(record);
			lock (lock_)
			{
				string path = SavePath(record);
				if (record < 0 || !File.Exists(path))
					throw new IOException("record store " + id_ + " has no record " + record);
				return File.ReadAllBytes(path);
			}
		}

		private static byte[] ReadResource(int record)
		{
			string basePath = Path.Combine(Folders.Res, "rs1_" + record);
			if (File.Exists(basePath + ".bin"))
				return File.ReadAllBytes(basePath + ".bin");
			if (File.Exists(basePath + ".jar"))
				return File.ReadAllBytes(basePath + ".jar");
			if (Directory.Exists(basePath))
			{
				MemoryStream ms = new MemoryStream();
				ZipFile.CreateFromDirectory(basePath, ms);
				return ms.ToArray();
			}
			return new byte[0];
		}

		public int GetNumRecords()
		{
			int n = 0;
			lock (lock_)
			{
				if (id_ == RESOURCE_STORE)
				{
					if (!Directory.Exists(Folders.Res))
						return 0;
					foreach (string path in Directory.EnumerateFileSystemEntries(Folders.Res, "rs1_*"))
					{
						int i;
						if (int.TryParse(Path.GetFileNameWithoutExtension(path).Substring(4), out i) && i >= n)
							n = i + 1;
					}
					return n;
				}
				while (File.Exists(SavePath(n)))
					n++;
			}
			return n;
		}

		/// <summary>Appends a record of size zero bytes; returns its number.</summary>
		public int AddRecord(int size)
		{
			return AddRecord(new byte[size]);
		}

		public int AddRecord(byte[] data)
		{
			CheckWritable();
			lock (lock_)
			{
				int n = GetNumRecords();
				Folders.WriteAtomic(SavePath(n), data);
				return n;
			}
		}

		/// <summary>Replaces a record; records up to it that do not exist yet are added empty.</summary>
		public void SetRecord(int record, byte[] data)
		{
			CheckWritable();
			lock (lock_)
			{
				for (int n = GetNumRecords(); n < record; n++)
					Folders.WriteAtomic(SavePath(n), new byte[0]);
				Folders.WriteAtomic(SavePath(record), data);
			}
		}

		public void RemoveLastRecord()
		{
			CheckWritable();
			lock (lock_)
			{
				int n = GetNumRecords();
				if (n > 0)
					File.Delete(SavePath(n - 1));
			}
		}

		public void RemoveAllRecord()
		{
			CheckWritable();
			lock (lock_)
			{
				for (int n = GetNumRecords() - 1; n >= 0; n--)
					File.Delete(SavePath(n));
			}
		}
	}
}
