/*
 * Holds one furniture entry parsed from a tab-separated row, with no per-save state. Load reads,
 * in column order, id, name, category, seb_, image and frame numbers, two depth adjustments, an
 * explanation and the flag word.
 */
using System;
using java.io;
using kairo.unity.util;
using game;
using main;
namespace data
{
	public class Furniture : BaseData
	{
		public string name_;
		public int category_;
		public int seb_;
		public int img_;
		public int frame_;
		public int depth_revise_;
		public int depth_revise_2;
		public string explain_;
		public Furniture ()
		{			
		}
		
		public Furniture (int no, string src)
		{
			Load (no, src);
		}
		public void Load(int no, string src)
		{//csv
			// Columns are taken by a running index, so adding or moving a column shifts every
			// later field; a row with fewer than ten columns throws.
			int index = 0;
			string[] tokens = kairo.unity.util.StringUtil.Split(src, "\t");

			id_             = java.lang.JInteger.ParseInt(tokens[index++]);
			name_           = tokens[index++];
			category_		= java.lang.JInteger.ParseInt (tokens[index++]);
			

			seb_		  	= java.lang.JInteger.ParseInt (tokens[index++]);

			img_= java.lang.JInteger.ParseInt (tokens[index++]);
			frame_ = java.lang.JInteger.ParseInt (tokens[index++]);;

			depth_revise_=java.lang.JInteger.ParseInt (tokens[index++]);
			depth_revise_2=java.lang.JInteger.ParseInt (tokens[index++]);

			explain_=tokens[index++];
			
			flag_= java.lang.JInteger.ParseInt (tokens[index++]);
		}		
		
		
	}
}
