using main;

namespace data
{
	/// <summary>
	/// One map-chip model row. Row columns (tab separated): id, name, seb, images (comma list, one
	/// per season, or one for all), depth revise, ground model id (-1 none), root category (0
	/// fixed, 1 floor, 2 wall, 3 register: the store's chosen layout root is added to the image),
	/// flag. root_ is 1 for the common chip set and 0 for the changeable set.
	/// </summary>
	public class ChipModel : BaseData
	{
		public string name_;
		public int root_;
		public int seb_;
		public int[] img_;
		public int depth_revise_;
		public int ground_;
		public int category_;

		public ChipModel(int no, int root, string src)
		{
			root_ = root;
			string[] t = kairo.unity.util.StringUtil.Split(src, "\t");
			int p = 0;
			id_ = java.lang.JInteger.ParseInt(t[p++]);
			name_ = t[p++];
			seb_ = java.lang.JInteger.ParseInt(t[p++]);
			img_ = kairo.unity.util.StringUtil.SplitIntegers(t[p++], ",");
			depth_revise_ = java.lang.JInteger.ParseInt(t[p++]);
			ground_ = java.lang.JInteger.ParseInt(t[p++]);
			category_ = java.lang.JInteger.ParseInt(t[p++]);
			flag_ = java.lang.JInteger.ParseInt(t[p++]);
		}

		/// <summary>Image index for this season, shifted by the store's layout root.</summary>
		public int GetImgId(Store store, int season)
		{
			int img = img_[(season >= 0 && season < img_.Length) ? season : 0];
			if (store != null)
			{
				if (category_ == 1) img += store.root_floor_;
				else if (category_ == 2) img += store.root_wall_;
				else if (category_ == 3) img += store.root_regi_;
			}
			return img;
		}

		public kairo.unity.ui.Seb GetSeb()
		{
			AppData apdat = AppData.GetInstance();
			return (root_ == 0 ? apdat.resChangeMapChip_ : apdat.resCommanMapChip_).seb[seb_];
		}

		/// <summary>The ground drawn under this chip, by the MapChip id rule (below 100 changeable,
		/// else common id % 100); null when it has none.</summary>
		public ChipModel GetGroundModel()
		{
			if (ground_ < 0) return null;
			AppData apdat = AppData.GetInstance();
			return ground_ < 100 ? apdat.changeChipModels_[ground_] : apdat.commonChipModels_[ground_ % 100];
		}
	}
}
