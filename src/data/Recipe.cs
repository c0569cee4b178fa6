/*
 * Holds one recipe row read from tab-separated master data, together with whether the player has
 * found it and whether that discovery is still unseen (new_). Load fills the fixed columns;
 * Serialize and Deserialize save only state_ and new_, in the same order. NewGame resets the
 * progress and pre-finds rows whose flag has FLAG_INIT set. GetNewRecipe searches the shared
 * AppData recipe table for the first row that matches a menu and up to two foods.
 */
using java.lang;
using java.util;
using java.io;
using System;

namespace data
{
	public class Recipe : BaseData
	{
		public const int FLAG_INIT = 0x0001;

		public const int STATE_UNFINDED = 0x0000;
		public const int STATE_FINDED = 0x0001;

		public int new_menu_;
		public int menu_;
		public int foodA_;
		public int foodB_;
		public String explain_;
		public int state_;
		public new bool new_;

		public Recipe()
		{
		}
		public Recipe(int no, String src)
		{
			Load(no, src);
		}

		public void Load(int no, String src)
		{
			int point = 0;
			// Columns in order: id, new menu, menu, food A, food B, explanation, flag bits.
			String[] index = kairo.unity.util.StringUtil.Split(src, "\t");
			id_ = JInteger.ParseInt(index[point++]);
			this.new_menu_ = JInteger.ParseInt(index[point++]);
			this.menu_ = JInteger.ParseInt(index[point++]);
			this.foodA_ = JInteger.ParseInt(index[point++]);
			this.foodB_ = JInteger.ParseInt(index[point++]);
			this.explain_ = index[point++];
			flag_ = JInteger.ParseInt(index[point++]);
		}
		public void Serialize(OutputStream os)
		{
			kairo.unity.util.StreamUtil.WriteInt(os, this.state_);
			kairo.unity.util.StreamUtil.WriteBoolean(os, new_);
		}

		public void Deserialize(InputStream stream)
		{
			this.state_ = kairo.unity.util.StreamUtil.ReadInt(stream);
			new_ = kairo.unity.util.StreamUtil.ReadBoolean(stream);
		}

		public void ChangeState(int state)
		{
			// new_ is raised only when leaving the unfound state, so a recipe is flagged as new on
			// its first discovery and not on later state changes.
			if (this.state_ == STATE_UNFINDED)
				new_ = true;
			state_ = state;
		}

		public void NewGame()
		{
			Init();
			// A pre-found recipe goes through ChangeState, so it also starts with new_ set to
			// true.
			if (kairo.unity.util.BitUtil.Check(flag_, FLAG_INIT))
				ChangeState(STATE_FINDED);
		}
		public void Init()
		{
			state_ = STATE_UNFINDED;
			new_ = false;
		}


		public static Recipe GetNewRecipe(Menu menu, Food foodA, Food foodB)
		{
			// Both foods null, or a null menu, can never match, so the search is skipped.
			if (menu == null)
				return null;
			if (foodA == null && foodB == null)
				return null;

			main.AppData data = main.AppData.GetInstance();
			bool hit_no = false;
			for (int i = 0; i < data.recipe_.Length; i++)
			{
				Recipe recipe = data.recipe_[i];

				if (recipe.menu_ != menu.id_)
					continue;

				// A value of -1 means the slot needs no food; otherwise either given food may fill
				// it, so order does not matter. For a recipe with foodA_ 3 and foodB_ -1, passing
				// (null, food 3) matches. One food can fill both slots when both need the same id.
				if (recipe.foodA_ != -1)
				{
					hit_no = false;
					if (foodA != null && foodA.id_ == recipe.foodA_)
						hit_no = true;
					if (foodB != null && foodB.id_ == recipe.foodA_)
						hit_no = true;

					if (hit_no == false)
						continue;
				}

				if (recipe.foodB_ != -1)
				{
					hit_no = false;
					if (foodA != null && foodA.id_ == recipe.foodB_)
						hit_no = true;
					if (foodB != null && foodB.id_ == recipe.foodB_)
						hit_no = true;

					if (hit_no == false)
						continue;
				}

				// Rows are checked in table order and the first one that passes wins, so when rows
				// overlap their order decides the result.
				return recipe;
			}

			return null;
		}
	}
}
