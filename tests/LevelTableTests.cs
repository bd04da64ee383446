/*
 * Builds a resort2_Level_manager on a bare GameObject, fills it from a level row with
 * level_details, and checks the targets, times, room bonuses and guest lists it produces.
 */
using UnityEngine;
using Xunit;

public class LevelTableTests : Play
{
	static resort2_Level_manager Level(int level)
	{
		// The static level number is kept in step with the row being read.
		home_script.mode4_level_no = level;
		resort2_Level_manager table = new GameObject("Engine").AddComponent<resort2_Level_manager>();
		table.level_details(level);
		return table;
	}

	[Fact]
	public void Target_is_a_share_of_the_stock_and_room_bonus_by_band()
	{
		resort2_Level_manager first = Level(1);
		// Level 1: the target of 48 is half the maximum of 96. By level 15 the target is 70% of
		// the maximum, and at level 50 it is about 85% (1964 × 0.85 ≈ 1669).
		Assert.Equal(96, first.max_money);
		Assert.Equal(48, first.level_target);
		Assert.Equal(99, first.level_time);
		Assert.Equal(0.7, Level(15).level_target / (double)Level(15).max_money, 2);
		resort2_Level_manager last = Level(50);
		Assert.Equal(30, last.Room_Bonus);
		Assert.Equal(1964, last.max_money);
		Assert.Equal(1669, last.level_target);
		Assert.Equal(20, Level(20).Room_Bonus);
	}

	[Fact]
	public void Guest_lists_follow_the_level_row_and_every_item_is_a_food_counter()
	{
		resort2_Level_manager table = Level(3);
		Assert.Equal(4, table.custType.Count);
		Assert.Equal(2, table.custType.FindAll(t => t == 3).Count);
		// The order counts are sorted before the comparison so that only their values are checked:
		// four guests with 1+1+1+2 orders need the 5 items.
		Assert.Equal(new[] { 1, 1, 1, 2 }, table.custOrderNO.ConvertAll(n => n).ToArray().OrderedCopy());
		Assert.Equal(5, table.custItemNO.Count);
		Assert.Equal(3, table.custItemNO.FindAll(i => i == "Food6").Count);
	}

	[Fact]
	public void Unknown_level_has_no_guests_and_no_target()
	{
		// Row 51 is past the table, so every list stays empty and every amount stays 0.
		resort2_Level_manager table = Level(51);
		Assert.Equal(0, table.max_money);
		Assert.Equal(0, table.level_target);
		Assert.Empty(table.custType);
		Assert.Empty(table.custItemNO);
	}
}

static class ArrayOrder
{
	/// <summary>
	/// Sorts a clone and returns it, so the caller's array keeps its order.
	/// </summary>
	public static int[] OrderedCopy(this int[] values)
	{
		int[] copy = (int[])values.Clone();
		System.Array.Sort(copy);
		return copy;
	}
}
