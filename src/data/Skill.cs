/*
 * Holds one skill row from tab-separated master data (name, display name, level, category,
 * explanation, flags), plus lookup helpers over the shared AppData skill table. GetSKill finds a
 * row by category and level. GetSkillEffect turns a clerk's equipped skill of a given category
 * into a number whose scale depends on the category. Serialize and Deserialize write and read
 * nothing, so state_ and new_ are set only by Init.
 */
using java.lang;
using java.util;
using java.io;
using System;

namespace data
{
	public class Skill : BaseData
	{
		/// <summary>
		/// Indexed by the CATEGORY_ constants below; index 0 is empty, so the 22 entries line up
		/// with CATEGORY_MAX.
		/// </summary>
		public static readonly String[] CATEGORY_NAME = {
			String.Empty,
			"料理はこび",
			"はや歩き",
			"食材の目利き",
			"話題の中心",
			"ｽﾃｷな笑顔",
			"ほのかな癒し",
			"話題の発信",
			"聞き上手",
			"流暢な外国語",
			"経験値ｱｯﾌﾟ",
			"研究心の向上",
			"調理の心得",

			"おつまみ知識",
			"中華の知識",
			"和食の知識",
			"洋食の知識",
			"ﾊﾟﾃｨｼｴの知識",

			"いつも元気",
			"がんばり",
			"忍法瞬間移動",
			"音楽演奏",
		};

		public const int CATEGORY_CARRY = 1;
		public const int CATEGORY_SPEED = 2;
		public const int CATEGORY_FS = 3;
		public const int CATEGORY_GPOPULAR_0 = 4;
		public const int CATEGORY_GPOPULAR_1 = 5;
		public const int CATEGORY_GPOPULAR_2 = 6;
		public const int CATEGORY_GPOPULAR_3 = 7;
		public const int CATEGORY_GPOPULAR_4 = 8;
		public const int CATEGORY_GPOPULAR_5 = 9;
		public const int CATEGORY_EXP = 10;
		public const int CATEGORY_P_STUDY = 11;
		public const int CATEGORY_P_COOK = 12;
		public const int CATEGORY_MENU_CATEUP_0 = 13;
		public const int CATEGORY_MENU_CATEUP_1 = 14;
		public const int CATEGORY_MENU_CATEUP_2 = 15;
		public const int CATEGORY_MENU_CATEUP_3 = 16;
		public const int CATEGORY_MENU_CATEUP_4 = 17;

		public const int CATEGORY_ENERGY_MAX = 18;
		public const int CATEGORY_FIGHT = 19;
		public const int CATEGORY_NINJA = 20;
		public const int CATEGORY_MUSIC = 21;

		public const int CATEGORY_MAX = 22;

		public const int FLAG_INIT = 0x0001;

		public const int STATE_UNFINDED = 0x0000;
		public const int STATE_FINDED = 0x0001;

		public const int SKILL_NONE = -1;

		public String name_;
		public String dispName_;
		public int lv_;
		public int category_;
		public String explain_;
		public int state_;
		public new bool new_;

		public Skill()
		{
		}
		public Skill(int no, String src)
		{
			Load(no, src);
		}
		/// <summary>
		/// Columns in order: id, name, display name, level, category, explanation, flag bits.
		/// </summary>
		public void Load(int no, String src)
		{
			int point = 0;
			String[] index = kairo.unity.util.StringUtil.Split(src, "\t");
			id_ = JInteger.ParseInt(index[point++]);
			this.name_ = index[point++];
			this.dispName_ = index[point++];
			this.lv_ = JInteger.ParseInt(index[point++]);
			this.category_ = JInteger.ParseInt(index[point++]);
			this.explain_ = index[point++];
			flag_ = JInteger.ParseInt(index[point++]);
		}

		public void NewGame()
		{
			Init();
		}
		public void Init()
		{
			state_ = STATE_UNFINDED;
			new_ = false;
		}

		public void Serialize(OutputStream os)
		{
		}
		public void Deserialize(InputStream stream)
		{
		}


		/// <summary>
		/// Returns the first row whose category and level both match, or null when none does.
		/// </summary>
		public static Skill GetSKill(int category, int lv)
		{
			main.AppData data = main.AppData.GetInstance();
			for (int i = 0; i < data.skill_.Length; i++)
			{
				if (data.skill_[i].category_ == category && data.skill_[i].lv_ == lv)
					return data.skill_[i];
			}

			return null;
		}
		
		/// <summary>
		/// Returns 0 for a null clerk, a null equip list or no equipped skill of the category.
		/// Otherwise it uses the first equipped skill in that category and applies the category's
		/// formula below. It returns -1 for categories that set no effect.
		/// </summary>
		public static int GetSkillEffect(int category_index, data.ClerkData clerk_data)
		{
			
			main.AppData m_data = main.AppData.GetInstance();
			if(clerk_data == null)
			{
				return 0;
			}
			
			if(clerk_data.skill_equipId == null)
			{
				return 0;
			}
			
			// -- 装備しているスキルのリストから探す --
			bool contain = false;
			Skill m_skill = null;
			for(int i = 0; i < clerk_data.skill_equipId.Length; i++)
			{
				
				// -1 marks an empty equip slot.
				if(clerk_data.skill_equipId[i] == -1)
				{
					continue;
				}
				
				// The equip list holds indexes into AppData.skill_, not skill ids.
				m_skill = m_data.skill_[ clerk_data.skill_equipId[i] ];
				
				if(m_skill.category_ == category_index)
				{
					contain = true;
					break;
				}
				
			}
			
			if( contain == false )
			{
				return 0;
			}
			
			// 見つけたスキルから、lv を参照
			int effect 	= -1;
			
			if( category_index == CATEGORY_CARRY )
			{
				// 台車運び
				effect = m_skill.lv_ + 1;
			}
			else if( category_index == CATEGORY_SPEED )
			{
				// The level is multiplied by the constant CATEGORY_NINJA (20), so level 2 gives
				// 40.
				effect = m_skill.lv_ * CATEGORY_NINJA;
			}
			else if( category_index == CATEGORY_FS )
			{ 
				effect = m_skill.lv_; 
			}
			else if( 
					category_index >= CATEGORY_GPOPULAR_0 && 
					category_index <= CATEGORY_GPOPULAR_5 
			) {
				effect = m_skill.lv_;
			}
			else if( category_index == CATEGORY_EXP )
			{
				effect = m_skill.lv_;
			}
			else if( category_index == CATEGORY_P_STUDY )
			{
				// Level times 5: level 3 gives 15.
				effect = m_skill.lv_ * 5;
			}
			else if( category_index == CATEGORY_P_COOK )
			{
				// Only levels 1, 2 and 3 map to 50, 100 and 200; any other level leaves times at
				// 0.
				int times = 0;
				if( m_skill.lv_ == 1 )
				{
					times = 50;
				}
				else if( m_skill.lv_ == 2 )
				{
					times = 100;
				}
				else if( m_skill.lv_ == 3 )
				{
					times = 200;
				}
				effect = times;
				
			}
			else if( 
					category_index >= CATEGORY_MENU_CATEUP_0 && 
					category_index <= CATEGORY_MENU_CATEUP_4
			) {
				effect = m_skill.lv_;
			}
			else if( category_index == CATEGORY_ENERGY_MAX )
			{
				//do nothing
			}
			else if( category_index == CATEGORY_FIGHT )
			{
				// do nothing
			}
			else if( category_index == CATEGORY_NINJA )
			{
				effect = m_skill.lv_;
			}
			else if( category_index == CATEGORY_MUSIC )
			{
				// do nothing
			}
			
				
			// For ENERGY_MAX, FIGHT, MUSIC or an unlisted category, effect stays at its starting
			// -1.
			return effect;
		}
	}
}
