using System.Collections;
using System.IO;
using UnityEngine;

/// <summary>
/// Writes save data in little-endian binary; GameBinaryReader reads it back in the same order.
/// Arrays are written as their length followed by the elements.
/// </summary>
public class GameBinaryWriter
{
	private BinaryWriter writer;

	public GameBinaryWriter(Stream stream)
	{
		writer = new BinaryWriter(stream);
	}

	public void Write(int value) { writer.Write(value); }
	public void Write(long value) { writer.Write(value); }
	public void Write(bool value) { writer.Write(value); }
	public void Write(float value) { writer.Write(value); }
	public void Write(string value) { writer.Write(value); }

	public void Write(Vector3 value)
	{
		writer.Write(value.x);
		writer.Write(value.y);
		writer.Write(value.z);
	}

	public void Write(bool[] values)
	{
		writer.Write(values.Length);
		for (int i = 0; i < values.Length; i++) writer.Write(values[i]);
	}

	/// <summary>
	/// A missing array, such as an item without inventory frames, is written as length -1.
	/// </summary>
	public void Write(int[] values)
	{
		writer.Write(values == null ? -1 : values.Length);
		if (values == null) return;
		for (int i = 0; i < values.Length; i++) writer.Write(values[i]);
	}

	public void Write(BitArray values)
	{
		bool[] bits = new bool[values.Length];
		values.CopyTo(bits, 0);
		Write(bits);
	}

	public void Close()
	{
		writer.Flush();
		writer.Close();
	}
}
