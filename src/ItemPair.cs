/*
 * A serializable pair of item type and amount, with a deep copy for arrays of pairs that turns a
 * null or empty array into null.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ItemPair
{
	public string type;

	public int amount;

	public ItemPair(string type, int amount)
	{
		this.type = type;
		this.amount = amount;
	}

	public static ItemPair[] CopyArray(ItemPair[] array)
	{
		// As ItemPacket.CopyArray: an empty array also yields null.
		if (array == null || array.Length <= 0)
		{
			return null;
		}
		// Every element becomes a new ItemPair, so editing the copy leaves the source alone.
		ItemPair[] copy = new ItemPair[array.Length];
		for (int i = 0; i < copy.Length; i++)
		{
			copy[i] = new ItemPair(array[i].type, array[i].amount);
		}
		return copy;
	}
}
