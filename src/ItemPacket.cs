/*
 * Holds one item slot as a serializable packet, where an empty type marks an empty slot and copies
 * are made field by field.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ItemPacket
{
	public string type;

	public int amount;

	public float durability;

	public string storageType;

	public ItemPacket()
	{
		// A new packet starts with empty strings rather than null, so it reads as empty.
		Reset();
	}

	public ItemPacket(ItemPacket other)
	{
		type = other.type;
		amount = other.amount;
		durability = other.durability;
		storageType = other.storageType;
	}

	public ItemPacket(string type, int amount, float durability, string storageType)
	{
		this.type = type;
		this.amount = amount;
		this.durability = durability;
		this.storageType = storageType;
	}

	public bool isEmpty
	{
		get
		{
			// Both null and empty count as empty.
			return string.IsNullOrEmpty(type);
		}
	}

	public void Reset()
	{
		type = string.Empty;
		amount = 0;
		durability = 0f;
		storageType = string.Empty;
	}

	public static ItemPacket[] CopyArray(ItemPacket[] array)
	{
		// Null or zero-length input gives null, not an empty array, so callers must check for
		// null.
		if (array == null || array.Length <= 0)
		{
			return null;
		}
		ItemPacket[] copy = new ItemPacket[array.Length];
		for (int i = 0; i < copy.Length; i++)
		{
			copy[i] = new ItemPacket(array[i]);
		}
		return copy;
	}

	public override string ToString()
	{
		return type + "|" + amount + "|" + durability + "|" + storageType;
	}
}
