using System.Collections.Generic;
using System.IO;

/// <summary>
/// Reads and writes the StatusObjectManager records as a small binary file: the entry count,
/// then for each entry its name and its state as an int.
/// </summary>
public static class SaveLoad
{
	/// <summary>
	/// False with an empty list when the file does not exist.
	/// </summary>
	public static bool LoadFile(string path, out List<StatusObjectManager.ObjectMisc> list)
	{
		list = new List<StatusObjectManager.ObjectMisc>();
		if (!File.Exists(path))
			return false;
		using (BinaryReader reader = new BinaryReader(File.OpenRead(path)))
		{
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				StatusObjectManager.ObjectMisc obj = new StatusObjectManager.ObjectMisc();
				obj.name = reader.ReadString();
				obj.state = (StatusObjectManager.ObjectMisc.State)reader.ReadInt32();
				list.Add(obj);
			}
		}
		return true;
	}

	/// <summary>
	/// Replaces the file with the given entries.
	/// </summary>
	public static void SaveFile(string path, List<StatusObjectManager.ObjectMisc> list)
	{
		using (BinaryWriter writer = new BinaryWriter(File.Create(path)))
		{
			writer.Write(list.Count);
			foreach (StatusObjectManager.ObjectMisc obj in list)
			{
				writer.Write(obj.name ?? string.Empty);
				writer.Write((int)obj.state);
			}
		}
	}
}
