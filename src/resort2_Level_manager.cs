/*
 * Turns a level number into that level's figures. A reset clears the per-level counters, and a
 * fifty-row switch fills in the time, the stock count of each item and the customer counts by type
 * and by order value. The code after the switch then recomputes max_money from item prices plus a
 * per-customer Room_Bonus, and sets level_target as a share of it. Three private helpers read the
 * shared counts, append entries to the public lists custType, custOrderNO and custItemNO, and
 * shuffle each list with Unity's random generator.
 */
using UnityEngine;
using System.Collections.Generic;

public class resort2_Level_manager : MonoBehaviour {

	/// <summary>
	/// Unit prices, read only in the max_money sum at the end of level_details. Each item adds its
	/// count times its price, so two coffees add 2 * 28 = 56. The order of these constants, coffee
	/// through water, is also the order of the Food1 to Food6 tags.
	/// </summary>
	public const int Coffee_Cost = 28;
	public const int Cocktail_Cost = 40;
	public const int Croissant_Cost = 60;
	public const int Chocolate_Cost = 20;
	public const int Beer_Cost = 70;
	public const int Water_Cost = 8;

	/// <summary>
	/// The arrange methods only ever append to these lists, and intial_value does not clear them. A
	/// second call to level_details on the same object therefore adds the new level's entries after
	/// the old ones.
	/// </summary>
	public List<int> custOrderNO = new List<int>();
	/// <summary>
	/// Holds one tag per unit of stock, "Food1" to "Food6", in shuffled order. For level 1 it
	/// receives two "Food4" and two "Food6" entries.
	/// </summary>
	public List<string> custItemNO = new List<string>();
	/// <summary>
	/// Holds one entry per customer, 1, 2 or 3, in shuffled order. For level 2 it receives one 1,
	/// two 2s and one 3.
	/// </summary>
	public List<int> custType = new List<int>();

	/// <summary>
	/// Written by level_details. The max_money and level_target written inside each case are
	/// replaced after the switch, so callers only ever see the recomputed values. total_customer
	/// also multiplies Room_Bonus in the max_money sum.
	/// </summary>
	public int total_customer, level_target, max_money;
	/// <summary>
	/// Taken straight from the matched row, and nothing after the switch changes it. An unknown
	/// level number therefore leaves it at the 0 set by the reset.
	/// </summary>
	public int level_time;
	/// <summary>
	/// Public, so the inspector may give it a starting value, but level_details overwrites it for
	/// any level below 40. Its value carries from one call to the next, which only matters for
	/// levels 40 and up.
	/// </summary>
	public int Room_Bonus = 10;

	int total_item;     // Current's level's item
		
	/// <summary>
	/// Units of each item stocked for the level. Each unit adds its price to max_money and one tag
	/// to custItemNO.
	/// </summary>
	int coffee_count;
	int cocktail_count;
	int croissant_count;
	int chocolate_pie_count;
	int beer_count;
	int water_count;

	/// <summary>
	/// Number of customers of type 1, 2 and 3. Their sum sets how many entries custType gains: in
	/// case 2 that is 1 + 2 + 1 = 4.
	/// </summary>
	int customer_type1_count;
	int customer_type2_count;
	int customer_type3_count;

	/// <summary>
	/// Number of customers whose order value is 1, 2 or 3. arrangeCustomerOrderNo adds that many
	/// copies of each value to custOrderNO.
	/// </summary>
	int customer_order1_count;
	int customer_order2_count;
	int customer_order3_count;

	void Awake()
	{
	}

	/// <summary>
	/// Zeroes per-level values before the switch fills them in. max_money, Room_Bonus and the three
	/// lists are not touched here.
	/// </summary>
	void intial_value()
	{
		level_target = 0;
		level_time = 0;
		total_item = 0;
		total_customer = 0;

		coffee_count = 0;
		cocktail_count = 0;
		croissant_count = 0;
		chocolate_pie_count = 0;
		beer_count = 0;
		water_count = 0;

		customer_type1_count = 0;
		customer_type2_count = 0;
		customer_type3_count = 0;

		customer_order1_count = 0;
		customer_order2_count = 0;
		customer_order3_count = 0;
	}

	/// <summary>
	/// Values 1 to 50 pick a row of the table. Any other level_no matches no case, so the stock and
	/// customer type counts stay at zero. max_money and level_target then come out 0, and custType
	/// and custItemNO gain no entries. The reset has to come before the switch, and the lists are
	/// built only after max_money and level_target are set.
	/// </summary>
	public void level_details(int level_no)
	{
		// Without this reset, a level number outside 1 to 50 would keep the previous level's
		// counts, and the lists would be built from them a second time.
		intial_value ();
		// Each numbered case assigns all six stock counts and all six customer counts. Only an
		// unmatched level_no therefore relies on the reset above.
		switch(level_no)
		{
		// The case label is the level number passed in. The cases run from 1 to 50 with no gaps.
		case 1:
			// Like every max_money and level_target in this table, these values are replaced once
			// the switch ends. Only the counts and level_time carry forward from here.
			max_money = 68;
			level_target = 34;
			level_time = 99; total_item = 4; total_customer = 4;
			// Two chocolate pies and two waters make four stock units, matching total_item. Cases
			// 1 to 3 stock only these two items.
			chocolate_pie_count = 2; water_count = 2;
			coffee_count = 0; croissant_count = 0; cocktail_count = 0; beer_count = 0; 
			
			// All four customers are type 1, so custType gains [1, 1, 1, 1], and the shuffle
			// cannot change its order.
			customer_type1_count = 4; customer_type2_count = 0; customer_type3_count = 0; 
			
			// Each of the four customers gets order value 1, so custOrderNO gains four 1s.
			customer_order1_count = 4; customer_order2_count = 0; customer_order3_count = 0;
			break;
			
		// Same stock and order counts as case 1, with level_time lowered from 99 to 84 and the
		// customers spread across all three types. With the same four customers, max_money again
		// comes to 96.
		case 2:
			max_money = 68;
			level_target = 34;
			level_time = 84; total_item = 4; total_customer = 4;
			chocolate_pie_count = 2; water_count = 2;
			coffee_count = 0; croissant_count = 0; cocktail_count = 0; beer_count = 0; 
			
			customer_type1_count = 1; customer_type2_count = 2; customer_type3_count = 1; 
			
			customer_order1_count = 4; customer_order2_count = 0; customer_order3_count = 0;
			break;
			
		// The order values add up to 3 * 1 + 1 * 2 = 5, the same as the five stock units.
		// max_money becomes 2 * 20 + 3 * 8 + 10 * 4 = 104.
		case 3:
			max_money = 72;
			level_target = 36;
			level_time = 90; total_item = 5; total_customer = 4;
			chocolate_pie_count = 2; water_count = 3;
			coffee_count = 0; croissant_count = 0; cocktail_count = 0; beer_count = 0; 
			
			customer_type1_count = 1; customer_type2_count = 1; customer_type3_count = 2; 
			
			customer_order1_count = 3; customer_order2_count = 1; customer_order3_count = 0;
			break;

		// Coffee is stocked from this case on; cases 1 to 3 have none.
		case 4:
			max_money = 96;
			level_target = 48;
			level_time = 91; total_item = 6; total_customer = 4;
			chocolate_pie_count = 2; water_count = 2;
			coffee_count = 2; croissant_count = 0; cocktail_count = 0; beer_count = 0; 
			
			customer_type1_count = 2; customer_type2_count = 0; customer_type3_count = 2; 
			
			customer_order1_count = 2; customer_order2_count = 2; customer_order3_count = 0;
			break;

		case 5:
			max_money = 110;
			level_target = 55;
			level_time = 129; total_item = 7; total_customer = 5;
			chocolate_pie_count = 2; water_count = 3;
			coffee_count = 2; croissant_count = 0; cocktail_count = 0; beer_count = 0; 
			
			customer_type1_count = 2; customer_type2_count = 1; customer_type3_count = 2; 
			
			customer_order1_count = 4; customer_order2_count = 0; customer_order3_count = 1;
			break;

		// Recomputed, max_money is 3 * 20 + 4 * 8 + 2 * 28 = 148 from stock, plus 10 * 6 = 60 in
		// bonus, giving 208.
		case 6:
			max_money = 134;
			level_target = 67;
			level_time = 150; total_item = 9; total_customer = 6;
			chocolate_pie_count = 3; water_count = 4;
			coffee_count = 2; croissant_count = 0; cocktail_count = 0; beer_count = 0; 
			
			customer_type1_count = 2; customer_type2_count = 2; customer_type3_count = 2; 
			
			customer_order1_count = 3; customer_order2_count = 3; customer_order3_count = 0;
			break;
			
		case 7:
			max_money = 126;
			level_target = 75;
			level_time = 156; total_item = 8; total_customer = 5;
			chocolate_pie_count = 4; water_count = 2;
			coffee_count = 2; croissant_count = 0; cocktail_count = 0; beer_count = 0; 
			
			customer_type1_count = 2; customer_type2_count = 2; customer_type3_count = 1; 
			
			customer_order1_count = 2; customer_order2_count = 3; customer_order3_count = 0;
			break;

		case 8:
			max_money = 130;
			level_target = 78;
			level_time = 140; total_item = 9; total_customer = 5;
			chocolate_pie_count = 4; water_count = 3;
			coffee_count = 2; croissant_count = 0; cocktail_count = 0; beer_count = 0; 
			
			customer_type1_count = 0; customer_type2_count = 3; customer_type3_count = 2; 
			
			customer_order1_count = 1; customer_order2_count = 4; customer_order3_count = 0;
			break;

		// Croissants are stocked from this case on; cases 1 to 8 have none.
		case 9:
			max_money = 194;
			level_target = 116;

			level_time = 133; total_item = 11; total_customer = 6;
			chocolate_pie_count = 3; water_count = 4;
			coffee_count = 2; croissant_count = 2; cocktail_count = 0; beer_count = 0; 
			
			customer_type1_count = 3; customer_type2_count = 2; customer_type3_count = 1; 
			
			customer_order1_count = 1; customer_order2_count = 5; customer_order3_count = 0;
			break;

		case 10:
			max_money = 206;
			level_target = 123;

			level_time = 130; total_item = 10; total_customer = 7;
			chocolate_pie_count = 4; water_count = 2;
			coffee_count = 2; croissant_count = 2; cocktail_count = 0; beer_count = 0; 
			
			customer_type1_count = 3; customer_type2_count = 2; customer_type3_count = 2; 
			
			customer_order1_count = 4; customer_order2_count = 3; customer_order3_count = 0;
			break;

		case 11:
			max_money = 190;
			level_target = 133;

			level_time = 110; total_item = 10; total_customer = 5;
			chocolate_pie_count = 3; water_count = 2;
			coffee_count = 3; croissant_count = 2; cocktail_count = 0; beer_count = 0; 
			
			customer_type1_count = 1; customer_type2_count = 2; customer_type3_count = 2; 
			
			customer_order1_count = 0; customer_order2_count = 5; customer_order3_count = 0;
			break;

		case 12:
			max_money = 234;
			level_target = 163;
			level_time = 140; total_item = 12; total_customer = 7;
			chocolate_pie_count = 4; water_count = 2;
			coffee_count = 4; croissant_count = 2; cocktail_count = 0; beer_count = 0; 
			
			customer_type1_count = 2; customer_type2_count = 2; customer_type3_count = 3; 
			
			customer_order1_count = 2; customer_order2_count = 5; customer_order3_count = 0;
			break;

		case 13:
			max_money = 292;
			level_target = 204;
			level_time = 110; total_item = 12; total_customer = 6;
			chocolate_pie_count = 4; water_count = 3;
			coffee_count = 3; croissant_count = 2; cocktail_count = 0; beer_count = 0; 
			
			customer_type1_count = 1; customer_type2_count = 2; customer_type3_count = 3; 
			
			customer_order1_count = 0; customer_order2_count = 6; customer_order3_count = 0;
			break;

		case 14:
			max_money = 345;
			level_target = 241;
			level_time = 150; total_item = 14; total_customer = 7;
			chocolate_pie_count = 6; water_count = 2;
			coffee_count = 4; croissant_count = 2; cocktail_count = 0; beer_count = 0; 
			
			customer_type1_count = 3; customer_type2_count = 2; customer_type3_count = 2; 
			
			customer_order1_count = 0; customer_order2_count = 7; customer_order3_count = 0;
			break;

		// Cocktails first appear here with 3 units; cases 1 to 14 have none.
		case 15:
			max_money = 385;
			level_target = 269;
			level_time = 150; total_item = 16; total_customer = 7;
			chocolate_pie_count = 5; water_count = 3;
			coffee_count = 3; croissant_count = 2; cocktail_count = 3; beer_count = 0; 
			
			customer_type1_count = 4; customer_type2_count = 0; customer_type3_count = 3; 
			
			customer_order1_count = 1; customer_order2_count = 3; customer_order3_count = 3;
			break;

		case 16:
			max_money = 404;
			level_target = 282;

			level_time = 150; total_item = 15; total_customer = 8;
			chocolate_pie_count = 5; water_count = 2;
			coffee_count = 3; croissant_count = 2; cocktail_count = 3; beer_count = 0; 
			
			customer_type1_count = 3; customer_type2_count = 2; customer_type3_count = 3; 
			
			customer_order1_count = 3; customer_order2_count = 3; customer_order3_count = 2;
			break;

		case 17:
			max_money = 488;
			level_target = 341;

			level_time = 175; total_item = 19; total_customer = 8;
			chocolate_pie_count = 6; water_count = 2;
			coffee_count = 4; croissant_count = 4; cocktail_count = 3; beer_count = 0; 
			
			customer_type1_count = 2; customer_type2_count = 3; customer_type3_count = 3; 
			
			customer_order1_count = 0; customer_order2_count = 2; customer_order3_count = 5;
			break;

		case 18:
			max_money = 499;
			level_target = 349;
			level_time = 173; total_item = 20; total_customer = 9;
			chocolate_pie_count = 5; water_count = 5;
			coffee_count = 3; croissant_count = 4; cocktail_count = 3; beer_count = 0; 
			
			customer_type1_count = 3; customer_type2_count = 3; customer_type3_count = 3; 
			
			customer_order1_count = 2; customer_order2_count = 3; customer_order3_count = 4;
			break;

		case 19:
			max_money = 534;
			level_target = 373;

			level_time = 200; total_item = 19; total_customer = 10;
			chocolate_pie_count = 6; water_count = 2;
			coffee_count = 4; croissant_count = 4; cocktail_count = 3; beer_count = 0; 
			
			customer_type1_count = 3; customer_type2_count = 4; customer_type3_count = 3; 
			
			customer_order1_count = 3; customer_order2_count = 5; customer_order3_count = 2;
			break;

		// The first level with a Room_Bonus of 20. Stock adds up to 120 + 40 + 84 + 240 + 120 =
		// 604, and the bonus to 20 * 8 = 160, so max_money is 764.
		case 20:
			max_money = 486;
			level_target = 340;
			level_time = 164; total_item = 21; total_customer = 8;
			chocolate_pie_count = 6; water_count = 5;
			coffee_count = 3; croissant_count = 4; cocktail_count = 3; beer_count = 0; 
			
			customer_type1_count = 4; customer_type2_count = 2; customer_type3_count = 2; 
			
			customer_order1_count = 0; customer_order2_count = 3; customer_order3_count = 5;
			break;

		// Beer, the highest price at 70, is stocked from this case to case 50.
		case 21:
			max_money = 584;
			level_target = 467;

			level_time = 180; total_item = 22; total_customer = 9;
			chocolate_pie_count = 5; water_count = 4;
			coffee_count = 4; croissant_count = 3; cocktail_count = 3; beer_count = 3; 
			
			customer_type1_count = 4; customer_type2_count = 3; customer_type3_count = 2; 
			
			customer_order1_count = 0; customer_order2_count = 5; customer_order3_count = 4;
			break;

		case 22:
			max_money = 562;
			level_target = 449;
			level_time = 150; total_item = 19; total_customer = 9;
			chocolate_pie_count = 5; water_count = 2;
			coffee_count = 3; croissant_count = 3; cocktail_count = 3; beer_count = 3; 
			
			customer_type1_count = 2; customer_type2_count = 3; customer_type3_count = 4; 
			
			customer_order1_count = 4; customer_order2_count = 0; customer_order3_count = 5;
			break;

		case 23:
			max_money = 645;
			level_target = 516;

			level_time = 160; total_item = 25; total_customer = 10;
			chocolate_pie_count = 6; water_count = 5;
			coffee_count = 5; croissant_count = 4; cocktail_count = 2; beer_count = 3; 
			
			customer_type1_count = 5; customer_type2_count = 2; customer_type3_count = 3; 
			
			customer_order1_count = 0; customer_order2_count = 5; customer_order3_count = 5;
			break;

		case 24:
			max_money = 717;
			level_target = 573;

			level_time = 205; total_item = 25; total_customer = 12;
			chocolate_pie_count = 6; water_count = 3;
			coffee_count = 6; croissant_count = 4; cocktail_count = 3; beer_count = 3; 
			
			customer_type1_count = 5; customer_type2_count = 4; customer_type3_count = 3; 
			
			customer_order1_count = 2; customer_order2_count = 7; customer_order3_count = 3;
			break;
			
		case 25:
			max_money = 694;
			level_target = 555;
			level_time = 170; total_item = 25; total_customer = 11;
			chocolate_pie_count = 5; water_count = 4;
			coffee_count = 5; croissant_count = 4; cocktail_count = 4; beer_count = 3; 
			
			customer_type1_count = 4; customer_type2_count = 3; customer_type3_count = 4; 
			
			customer_order1_count = 2; customer_order2_count = 4; customer_order3_count = 5;
			break;

		case 26:
			max_money = 700;
			level_target = 560;

			level_time = 180; total_item = 25; total_customer = 11;
			chocolate_pie_count = 6; water_count = 3;
			coffee_count = 5; croissant_count = 4; cocktail_count = 4; beer_count = 3; 
			
			customer_type1_count = 5; customer_type2_count = 3; customer_type3_count = 3; 
			
			customer_order1_count = 4; customer_order2_count = 0; customer_order3_count = 7;
			break;

		case 27:
			max_money = 669;
			level_target = 535;
			level_time = 158; total_item = 27; total_customer = 10;
			chocolate_pie_count = 6; water_count = 5;
			coffee_count = 6; croissant_count = 3; cocktail_count = 4; beer_count = 3; 
			
			customer_type1_count = 4; customer_type2_count = 2; customer_type3_count = 4; 
			
			customer_order1_count = 0; customer_order2_count = 3; customer_order3_count = 7;
			break;

		case 28:
			max_money = 809;
			level_target = 647;
			level_time = 203; total_item = 31; total_customer = 12;
			chocolate_pie_count = 6; water_count = 6;
			coffee_count = 6; croissant_count = 6; cocktail_count = 4; beer_count = 3; 
			
			customer_type1_count = 6; customer_type2_count = 3; customer_type3_count = 3; 
			
			customer_order1_count = 1; customer_order2_count = 3; customer_order3_count = 8;
			break;

		case 29:
			max_money = 810;
			level_target = 648;
			level_time = 184; total_item = 27; total_customer = 13;
			chocolate_pie_count = 5; water_count = 3;
			coffee_count = 6; croissant_count = 6; cocktail_count = 4; beer_count = 3; 
			
			customer_type1_count = 6; customer_type2_count = 3; customer_type3_count = 4; 
			
			customer_order1_count = 4; customer_order2_count = 1; customer_order3_count = 7;
			break;

		case 30:
			max_money = 787;
			level_target = 629;

			level_time = 186; total_item = 28; total_customer = 12;
			chocolate_pie_count = 6; water_count = 4;
			coffee_count = 5; croissant_count = 6; cocktail_count = 4; beer_count = 3; 
			
			customer_type1_count = 5; customer_type2_count = 4; customer_type3_count = 3; 
			
			customer_order1_count = 2; customer_order2_count = 4; customer_order3_count = 6;
			break;

		// With Room_Bonus at 20, the stock adds up to 168 + 24 + 160 + 300 + 120 + 280 = 1052, and
		// the bonus to 20 * 14 = 280, giving 1332.
		case 31:
			max_money = 1072;
			level_target = 857;

			level_time = 180; total_item = 28; total_customer = 14;
			chocolate_pie_count = 6; water_count = 3;
			coffee_count = 6; croissant_count = 5; cocktail_count = 4; beer_count = 4; 
			
			customer_type1_count = 5; customer_type2_count = 5; customer_type3_count = 4; 
			
			customer_order1_count = 3; customer_order2_count = 8; customer_order3_count = 3;
			break;

		case 32:
			max_money = 1135;
			level_target = 888;
			level_time = 210; total_item = 31; total_customer = 14;
			chocolate_pie_count = 6; water_count = 5;
			coffee_count = 6; croissant_count = 5; cocktail_count = 4; beer_count = 4; 
			
			customer_type1_count = 7; customer_type2_count = 3; customer_type3_count = 4; 
			
			customer_order1_count = 1; customer_order2_count = 9; customer_order3_count = 4;
			break;

		case 33:
			max_money = 1037;
			level_target = 800;
			level_time = 190; total_item = 28; total_customer = 13;
			chocolate_pie_count = 5; water_count = 6;
			coffee_count = 5; croissant_count = 5; cocktail_count = 3; beer_count = 4; 
			
			customer_type1_count = 5; customer_type2_count = 4; customer_type3_count = 4; 
			
			customer_order1_count = 2; customer_order2_count = 7; customer_order3_count = 4;
			break;

		case 34:
			max_money = 1102;
			level_target = 881;
			level_time = 190; total_item = 30; total_customer = 14;
			chocolate_pie_count = 6; water_count = 3;
			coffee_count = 6; croissant_count = 6; cocktail_count = 4; beer_count = 4; 
			
			customer_type1_count = 6; customer_type2_count = 5; customer_type3_count = 3; 
			
			customer_order1_count = 1; customer_order2_count = 10; customer_order3_count = 3;
			break;

		case 35:
			max_money = 1028;
			level_target = 822;
			level_time = 190; total_item = 30; total_customer = 12;
			chocolate_pie_count = 6; water_count = 4;
			coffee_count = 6; croissant_count = 6; cocktail_count = 4; beer_count = 4; 
			
			customer_type1_count = 3; customer_type2_count = 5; customer_type3_count = 4; 
			
			customer_order1_count = 0; customer_order2_count = 6; customer_order3_count = 6;
			break;

		case 36:
			max_money = 1193;
			level_target = 954;

			level_time = 220; total_item = 34; total_customer = 15;
			chocolate_pie_count = 6; water_count = 6;
			coffee_count = 6; croissant_count = 6; cocktail_count = 6; beer_count = 4; 
			
			customer_type1_count = 5; customer_type2_count = 5; customer_type3_count = 5; 
			
			customer_order1_count = 2; customer_order2_count = 7; customer_order3_count = 6;
			break;

		case 37:
			max_money = 1142;
			level_target = 913;
			level_time = 200; total_item = 31; total_customer = 14;
			chocolate_pie_count = 6; water_count = 3;
			coffee_count = 6; croissant_count = 6; cocktail_count = 6; beer_count = 4; 
			
			customer_type1_count = 5; customer_type2_count = 5; customer_type3_count = 4; 
			
			customer_order1_count = 0; customer_order2_count = 11; customer_order3_count = 3;
			break;

		case 38:
			max_money = 1106;
			level_target = 884;
			level_time = 220; total_item = 30; total_customer = 14;
			chocolate_pie_count = 5; water_count = 4;
			coffee_count = 6; croissant_count = 5; cocktail_count = 6; beer_count = 4; 
			
			customer_type1_count = 5; customer_type2_count = 5; customer_type3_count = 4; 
			
			customer_order1_count = 2; customer_order2_count = 8; customer_order3_count = 4;
			break;

		case 39:
			max_money = 1045;
			level_target = 836;
			level_time = 210; total_item = 31; total_customer = 13;
			chocolate_pie_count = 5; water_count = 7;
			coffee_count = 5; croissant_count = 5; cocktail_count = 5; beer_count = 4; 
			
			customer_type1_count = 4; customer_type2_count = 5; customer_type3_count = 4; 
			
			customer_order1_count = 4; customer_order2_count = 0; customer_order3_count = 9;
			break;

		// The first level whose Room_Bonus is raised to 30 unless it is already 51 or more. Stock
		// adds up to 1238 and the bonus to 30 * 14 = 420, so max_money is 1658.
		case 40:
			max_money = 1165;
			level_target = 932;
			level_time = 202; total_item = 33; total_customer = 14;
			chocolate_pie_count = 6; water_count = 5;
			coffee_count = 6; croissant_count = 6; cocktail_count = 5; beer_count = 5; 
			
			customer_type1_count = 6; customer_type2_count = 6; customer_type3_count = 2; 
			
			customer_order1_count = 0; customer_order2_count = 9; customer_order3_count = 5;
			break;

		case 41:
			max_money = 1225;
			level_target = 980;
			level_time = 230; total_item = 33; total_customer = 15;
			chocolate_pie_count = 6; water_count = 4;
			coffee_count = 6; croissant_count = 5; cocktail_count = 6; beer_count = 6; 
			
			customer_type1_count = 7; customer_type2_count = 3; customer_type3_count = 5; 
			
			customer_order1_count = 1; customer_order2_count = 10; customer_order3_count = 4;
			break;

		case 42:
			max_money = 1251;
			level_target = 1000;

			level_time = 230; total_item = 33; total_customer = 15;
			chocolate_pie_count = 6; water_count = 3;
			coffee_count = 6; croissant_count = 6; cocktail_count = 6; beer_count = 6; 
			
			customer_type1_count = 5; customer_type2_count = 6; customer_type3_count = 4; 
			
			customer_order1_count = 0; customer_order2_count = 12; customer_order3_count = 3;
			break;

		case 43:
			max_money = 1290;
			level_target = 1032;
			level_time = 230; total_item = 33; total_customer = 16;
			chocolate_pie_count = 6; water_count = 3;
			coffee_count = 6; croissant_count = 6; cocktail_count = 6; beer_count = 6; 
			
			customer_type1_count = 6; customer_type2_count = 5; customer_type3_count = 5; 
			
			customer_order1_count = 2; customer_order2_count = 11; customer_order3_count = 3;
			break;

		case 44:
			max_money = 1302;
			level_target = 1041;

			level_time = 230; total_item = 36; total_customer = 16;
			chocolate_pie_count = 6; water_count = 6;
			coffee_count = 6; croissant_count = 6; cocktail_count = 6; beer_count = 6; 
			
			customer_type1_count = 5; customer_type2_count = 5; customer_type3_count = 6; 
			
			customer_order1_count = 4; customer_order2_count = 4; customer_order3_count = 8;
			break;

		case 45:
			max_money = 1380;
			level_target = 1104;
			level_time = 245; total_item = 36; total_customer = 18;
			chocolate_pie_count = 6; water_count = 6;
			coffee_count = 6; croissant_count = 6; cocktail_count = 6; beer_count = 6; 
			
			customer_type1_count = 6; customer_type2_count = 6; customer_type3_count = 6; 
			
			customer_order1_count = 3; customer_order2_count = 12; customer_order3_count = 3;
			break;

		case 46:
			max_money = 1321;
			level_target = 1056;

			level_time = 235; total_item = 35; total_customer = 17;
			chocolate_pie_count = 5; water_count = 7;
			coffee_count = 5; croissant_count = 6; cocktail_count = 6; beer_count = 6; 
			
			customer_type1_count = 6; customer_type2_count = 5; customer_type3_count = 6; 
			
			customer_order1_count = 8; customer_order2_count = 0; customer_order3_count = 9;
			break;

		case 47:
			max_money = 1380;
			level_target = 1104;

			level_time = 243; total_item = 36; total_customer = 18;
			chocolate_pie_count = 6; water_count = 6;
			coffee_count = 6; croissant_count = 6; cocktail_count = 6; beer_count = 6; 
			
			customer_type1_count = 9; customer_type2_count = 4; customer_type3_count = 5; 
			
			customer_order1_count = 2; customer_order2_count = 14; customer_order3_count = 2;
			break;

		// All fifteen customers get order value 2, and 15 * 2 = 30 matches the five units of each
		// of the six items.
		case 48:
			max_money = 1150;
			level_target = 920;
			level_time = 243; total_item = 30; total_customer = 15;
			chocolate_pie_count = 5; water_count = 5;
			coffee_count = 5; croissant_count = 5; cocktail_count = 5; beer_count = 5; 
			
			customer_type1_count = 5; customer_type2_count = 5; customer_type3_count = 5; 
			
			customer_order1_count = 0; customer_order2_count = 15; customer_order3_count = 0;
			break;

		case 49:
			max_money = 1366;
			level_target = 1092;
			level_time = 243; total_item = 35; total_customer = 18;
			chocolate_pie_count = 6; water_count = 6;
			coffee_count = 5; croissant_count = 6; cocktail_count = 6; beer_count = 6; 
			
			customer_type1_count = 5; customer_type2_count = 6; customer_type3_count = 7;
			
			customer_order1_count = 3; customer_order2_count = 13; customer_order3_count = 2;
			break;

		// The largest row, with 20 customers and 37 stock units. The order counts reach the same
		// 37 as 9 * 1 + 5 * 2 + 6 * 3.
		case 50:
			max_money = 1462;
			level_target = 1169;

			level_time = 243; total_item = 37; total_customer = 20;
			chocolate_pie_count = 6; water_count = 7;
			coffee_count = 6; croissant_count = 6; cocktail_count = 6; beer_count = 6; 
			
			customer_type1_count = 7; customer_type2_count = 7; customer_type3_count = 6; 
			
			customer_order1_count = 9; customer_order2_count = 5; customer_order3_count = 6;
			break;

		}

		// Below level 20 the bonus is 10, and from 20 to 39 it is 20.
		if (level_no < 20) {
			// This also undoes any higher value left by a previous call at level 40 or above.
			Room_Bonus = 10;
		}
		else if (level_no < 40) {
			Room_Bonus = 20;
		}
		else {
			// From level 40 on, a Room_Bonus of 51 or more is kept as it stands, whether it was
			// set in the inspector or left from an earlier call. Anything lower becomes 30.
			if (Room_Bonus < 51) {
				// 30 is therefore the floor from level 40 on. A previous call at level 25 leaves
				// 20, which becomes 30 here.
				Room_Bonus = 30;
			}
		}

		// This overwrites the max_money set in the switch. The total is each stock count times its
		// price, plus Room_Bonus for every customer. For level 1 that is 2*20 + 2*8 + 10*4 = 96.
		// For level 50, with Room_Bonus at 30, the stock adds to 1364 and the bonus to 30*20 =
		// 600, giving 1964.
		max_money=(coffee_count*Coffee_Cost)+(water_count*Water_Cost)+(cocktail_count*Cocktail_Cost)+(croissant_count*Croissant_Cost)+(chocolate_pie_count*Chocolate_Cost)+(beer_count*Beer_Cost)+(Room_Bonus*total_customer);

		// The tier follows home_script.mode4_level_no, not level_no. The bands are 1 to 10 at 50%,
		// 11 to 20 at 70% and 21 to 40 at 80%. Anything else, including 0 or a negative value,
		// falls through to 85%. The cast truncates toward zero, so max_money 96 in the first band
		// gives 48, and 1964 at 85% gives 1669.
		if (home_script.mode4_level_no > 0 && home_script.mode4_level_no <= 10) {
			// Level 3, with mode4_level_no at 3, gives max_money 104 and a target of exactly 52.
			level_target=(int)(0.5f*max_money);
		}
		else if (home_script.mode4_level_no > 10 && home_script.mode4_level_no <= 20) {
			// For level 20 with mode4_level_no at 20, 0.7f * 764 is just under 534.8, so the
			// target is 534.
			level_target=(int)(0.7f*max_money);
		}
		else if (home_script.mode4_level_no > 20 && home_script.mode4_level_no <= 40) {
			// For level 40 with mode4_level_no at 40, 0.8f * 1658 is about 1326.4, so the target
			// is 1326.
			level_target=(int)(0.8f*max_money);
		}
		else {
			// Level 50 lands here when mode4_level_no is 50. This branch also takes every value
			// above 40.
			level_target=(int)(0.85f*max_money);
		}

		// Each list is built and shuffled on its own, so entries at the same index in custType,
		// custOrderNO and custItemNO are not matched to each other here.
		arrangeCustomerType ();
		// Each helper only reads the counts. Changing the order of these calls would leave each
		// list's contents the same and change only which random draws each shuffle uses.
		arrangeCustomerOrderNo ();

		// custItemNO depends only on the six stock counts, not on the other two lists.
		arrangeCustomerItemNo ();
	}

	/// <summary>
	/// Adds one entry per customer of each type, tagged 1, 2 or 3, and then shuffles them. The list
	/// length is the sum of the three type counts, not total_customer.
	/// </summary>
	void arrangeCustomerType() {

		// The three loops add grouped runs in type order. For case 2 (counts 1, 2, 1) the new
		// entries read [1, 2, 2, 3] before shuffling, after any entries left from earlier calls.
		for (int i = 0; i < customer_type1_count; i++) {
			custType.Add(1);
		}

		for (int i = 0; i < customer_type2_count; i++) {
			custType.Add(2);
		}

		for (int i = 0; i < customer_type3_count; i++) {
			custType.Add(3);
		}

		// This is a Fisher-Yates shuffle. Unity's Random.Range(int, int) excludes its upper bound,
		// so rn lies in i to count - 1. Letting rn equal i allows an entry to stay put, which
		// keeps every ordering equally likely. The last slot has nothing left to swap with, hence
		// the count - 1 bound. With zero or one entry the loop does not run.
		int count = custType.Count;
		// count includes any entries left from earlier calls, so the shuffle mixes the new level's
		// values in with the old ones.
		for (int i = 0; i < count - 1; i++)
		{
			// For a four-entry list, i runs 0, 1, 2 and rn comes from 0 to 3, then 1 to 3, then 2
			// to 3. That gives 4 * 3 * 2 = 24 outcomes, one per ordering.
			int rn=Random.Range(i, count);
			// temp keeps the value at i so the swap does not lose it. When rn equals i, the three
			// assignments just write the same value back.
			int temp=custType[i];
			custType[i]=custType[rn];
			custType[rn]=temp;
		}
	}

	/// <summary>
	/// Adds one entry per customer holding that customer's order count (1, 2 or 3), then shuffles.
	/// The length is the sum of the three order counts, which is not compared with total_customer
	/// or the type list.
	/// </summary>
	void arrangeCustomerOrderNo() {

		// For case 3 (order counts 3, 1, 0), this builds [1, 1, 1, 2] before the shuffle.
		for (int i = 0; i < customer_order1_count; i++) {
			custOrderNO.Add(1);
		}

		for (int i = 0; i < customer_order2_count; i++) {
			custOrderNO.Add(2);
		}

		for (int i = 0; i < customer_order3_count; i++) {
			custOrderNO.Add(3);
		}

		// Same in-place shuffle as in arrangeCustomerType.
		int count = custOrderNO.Count;
		for (int i = 0; i < count - 1; i++)
		{
			// rn ranges from i to count - 1. At the last pass, i = count - 2, it picks between the
			// final two entries.
			int rn=Random.Range(i, count);
			int temp=custOrderNO[i];
			custOrderNO[i]=custOrderNO[rn];
			custOrderNO[rn]=temp;
		}
	}

	/// <summary>
	/// Adds one tag per unit of stock. Food1 to Food6 follow the order of the price constants:
	/// coffee, cocktail, croissant, chocolate pie, beer, water. The length is the sum of the six
	/// stock counts; total_item plays no part in it.
	/// </summary>
	void arrangeCustomerItemNo() {

		// For level 1 the coffee, cocktail, croissant and beer loops add nothing. The pie and
		// water loops give [Food4, Food4, Food6, Food6] before shuffling.
		for (int i = 0; i < coffee_count; i++) {
			custItemNO.Add("Food1");
		}

		for (int i = 0; i < cocktail_count; i++) {
			custItemNO.Add("Food2");
		}

		for (int i = 0; i < croissant_count; i++) {
			custItemNO.Add("Food3");
		}

		for (int i = 0; i < chocolate_pie_count; i++) {
			custItemNO.Add("Food4");
		}

		for (int i = 0; i < beer_count; i++) {
			custItemNO.Add("Food5");
		}

		for (int i = 0; i < water_count; i++) {
			custItemNO.Add("Food6");
		}

		// Starting from an empty list, level 50 reaches 6 + 6 + 6 + 6 + 6 + 7 = 37 tags here.
		int count = custItemNO.Count;

		// Same in-place shuffle as in arrangeCustomerType, applied to the item tags.
		for (int i = 0; i < count - 1; i++)
		{
			// Only the order changes. The shuffle neither adds nor drops tags, so the number of
			// each FoodN tag still equals its stock count.
			int rn=Random.Range(i, count);
			string temp=custItemNO[i];
			custItemNO[i]=custItemNO[rn];
			custItemNO[rn]=temp;
		}
	}
}
