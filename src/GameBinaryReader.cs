/*
 * Wraps a BinaryReader with reads matching each GameBinaryWriter write. Values must be read in
 * exactly the order and with the types they were written, because nothing in the stream marks
 * where one ends. Arrays start with their Int32 length.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;

/// <summary>
/// Reads what GameBinaryWriter wrote, in the same order.
/// </summary>
public class GameBinaryReader : IDisposable
{
	private BinaryReader reader;

	public GameBinaryReader(Stream stream)
	{
		reader = new BinaryReader(stream);
	}

	public int ReadInt32() { return reader.ReadInt32(); }
	public long ReadInt64() { return reader.ReadInt64(); }
	public bool ReadBoolean() { return reader.ReadBoolean(); }
	public float ReadSingle() { return reader.ReadSingle(); }
	public string ReadString() { return reader.ReadString(); }

	public Vector3 ReadVector3()
	{
		// The components are read in x, y, z order, as the writer stores them.
		float x = reader.ReadSingle();
		float y = reader.ReadSingle();
		return new Vector3(x, y, reader.ReadSingle());
	}

	public bool[] ReadBooleanArray()
	{
		bool[] values = new bool[reader.ReadInt32()];
		for (int i = 0; i < values.Length; i++) values[i] = reader.ReadBoolean();
		return values;
	}

	public int[] ReadIntArray()
	{
		int length = reader.ReadInt32();
		// A negative length is the writer's -1 for a missing array, so null comes back instead of
		// an empty array.
		if (length < 0) return null;
		int[] values = new int[length];
		for (int i = 0; i < values.Length; i++) values[i] = reader.ReadInt32();
		return values;
	}

	public BitArray ReadBitArray()
	{
		return new BitArray(ReadBooleanArray());
	}

	public void Close()
	{
		reader.Close();
	}

	public void Dispose()
	{
		Close();
	}
}
