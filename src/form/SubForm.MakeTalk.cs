/*
 * Builds SubForm instances of three kinds: talk dialogues, event lists and news pages. Each static
 * factory takes a message string, substitutes arg into it and splits it on tabs or measures it. It
 * then stores the result on a new form, sets type_ to 0, 11 or 15, and zeroes position and
 * selection. Talk and news forms also get a configured TextLayout. Talk messages come either from
 * fixed ids handled inline or from main.AppData.talks_. Their first two tab fields are numbers,
 * and the remaining fields become text pages.
 */
using java.lang;
using System;
using kairo.unity.ui;
using kairo.unity.util;

namespace form
{
	public partial class SubForm : MyFormBase
	{
		public static SubForm MakeTalkForm(int msgId, string arg)
		{
			// appData is only read for ids 1204 and 1214, which look up the food at
			// data.PlayerData.menuindex.
			main.AppData appData = main.AppData.GetInstance();

			string msg = string.Empty;
			// Ids 1000 to 1020, 1100 and 1200 to 1214 have inline text in the same
			// "character\tnext\tpage..." layout as talks_ entries, with -1 in both number fields.
			if (msgId == 1200) {
				msg = "-1\t-1\t<co=0066cc>饭菜做好了</co>，打开菜单看看吧~~";

			} else if (msgId == 1201) {
				msg = "-1\t-1\t菜还要再煮一会儿，稍等片刻哦~~";

			} else if (msgId == 1202) {
				msg = "-1\t-1\t菜单中加入了经典名菜！！";

			} else if (msgId == 1203) {
				msg = "-1\t-1\t请连接网络，没有网络饭菜送不上来呢~~";

			} else if (msgId == 1204) {
				string f_name = "<co=0066cc>"+appData.food_[data.PlayerData.menuindex].name_+"</co>";
				msg = "-1\t-1\t获得食材" + f_name + "！！";

			} else if (msgId == 1205) {
				msg = "-1\t-1\t将<co=ff0000>经典名菜</co>设置进菜单中会提高店铺声望哦，快来试试吧！";

			} else if (msgId == 1206) {
				msg = "-1\t-1\t随着餐厅的不断发展，这张美食宝图上的内容将越来越丰富，努力探索游戏内容让宝图丰富起来吧！\t想快速了解游戏请打开<co=ff0000>菜单-系统设定-游戏说明</co>查看游戏玩法。\t首先点选橙色方框，尝试放置桌位吧";

			} else if (msgId == 1207) {
				msg = "-1\t-1\t恭喜首次解锁<co=ff0000>菜系菜单</co>，美食宝图更新啦！";

			} else if (msgId == 1208) {
				msg = "-1\t-1\t恭喜解锁10个<co=ff0000>菜系菜单</co>，美食宝图更新啦！";

			} else if (msgId == 1209) {
				msg = "-1\t-1\t恭喜解锁全部<co=ff0000>菜系菜单</co>，美食宝图更新啦！";

			} else if (msgId == 1210) {
				msg = "-1\t-1\t恭喜获得10道佳肴，美食宝图更新啦！";

			} else if (msgId == 1211) {
				msg = "-1\t-1\t恭喜获得60道佳肴，美食宝图更新啦！";

			} else if (msgId == 1212) {
				msg = "-1\t-1\t恭喜获得全部佳肴，美食宝图更新啦！";
				
			} else if (msgId == 1213) {
				msg = "-1\t-1\t游戏中每年3,6,9,12月会有视频广告送达，点击菜单左下角的“美味出炉”按钮即可播放视频广告。\t广告播放完后玩家会随机获得食材或者经典名菜。";
				
			} else if (msgId == 1214) {
				string f_name = "<co=0066cc>"+appData.food_[data.PlayerData.menuindex].name_+"</co>";
				msg = "-1\t-1\t获得食材" + f_name + "！！";
				
			} else if (msgId == 1100) {
				msg = "-1\t-1\t获得视频广告奖励！！";
				
			} else if (msgId == 1000) {
				msg = "-1\t-1\t达成菜系组合，所有菜的属性得到提升！";

			} else if (msgId == 1001) {
				msg = "-1\t-1\t发现新组合雅丽江南";

			} else if (msgId == 1002) {
				msg = "-1\t-1\t发现新组合麻辣川渝";

			} else if (msgId == 1003) {
				msg = "-1\t-1\t发现新组合鲜嫩岭南";

			} else if (msgId == 1004) {
				msg = "-1\t-1\t发现新组合雍华鲁味";

			} else if (msgId == 1005) {
				msg = "-1\t-1\t发现新组合灵秀潇湘";

			} else if (msgId == 1006) {
				msg = "-1\t-1\t发现新组合清秀苏杭";

			} else if (msgId == 1007) {
				msg = "-1\t-1\t发现新组合酸辣云贵";

			} else if (msgId == 1008) {
				msg = "-1\t-1\t发现新组合淡爽八闽";

			} else if (msgId == 1009) {
				msg = "-1\t-1\t发现新组合十足京味";

			} else if (msgId == 1010) {
				msg = "-1\t-1\t发现新组合本色荆楚";

			} else if (msgId == 1011) {
				msg = "-1\t-1\t发现新组合浓郁徽帮";

			} else if (msgId == 1012) {
				msg = "-1\t-1\t发现新组合古香秦川";

			} else if (msgId == 1013) {
				msg = "-1\t-1\t发现新组合咸辣江西";

			} else if (msgId == 1014) {
				msg = "-1\t-1\t发现新组合白山黑水";

			} else if (msgId == 1015) {
				msg = "-1\t-1\t发现新组合醇厚中原";

			} else if (msgId == 1016) {
				msg = "-1\t-1\t发现新组合清甜魔都";

			} else if (msgId == 1017) {
				msg = "-1\t-1\t发现新组合浓香西域";

			} else if (msgId == 1018) {
				msg = "-1\t-1\t发现新组合嫩爽广西";

			} else if (msgId == 1019) {
				msg = "-1\t-1\t发现新组合津津有味";

			} else if (msgId == 1020) {
				msg = "-1\t-1\t发现新组合咸香三晋";

			} else if (msgId > 396) {
				msg = "-1\t-1\t加油";

			} else {
				msg = main.AppData.talks_[msgId];
			}
			// The En substitution runs before arg, so for ids 216 and 367 the YEN amount is
			// applied to the text first and arg is applied afterward to the result.
			if (En()) {
				if (msgId == 216) {
					msg = StringUtil.Replace(msg, YEN("円", 4000));
				} else if (msgId == 367) {
					msg = StringUtil.Replace(msg, YEN("万円", 25));
				}
			}
			if (arg != null) {
				msg = StringUtil.Replace(msg, arg);
			}
			// Example: "-1\t-1\tA\tB" splits into four fields, giving character -1, next index -1
			// and pages {A, B}. The message needs at least three fields, since page 0 is shown at
			// once.
			string[] t = StringUtil.Split(msg, "\t");


			int charaId = JInteger.ParseInt(t[0]);

			SubForm form = new SubForm();
			form.talkArg_ = arg;
			form.type_ = 0;
			form.x_ = 0;
			form.y_ = 0;
			form.select_ = 0;
			form.humanCharaIndex_ = charaId;
			form.nextIndex_ = JInteger.ParseInt(t[1]);
			form.textAry_ = new string[t.Length - 2];
			// Copies fields from index 2 onward, so textAry_ holds only the pages.
			JSystem.Arraycopy(t, 2, form.textAry_, 0, t.Length - 2);
			form.textIdx_ = 0;
			form.textLay_ = new kairo.unity.ui.TextLayout();
			form.textLay_.SetSize(172, 60);
			form.textLay_.SetSpeed(3000);
			form.textLay_.SetColor(Graphics.GetColorOfRGB(37, 35, 54));
			form.textLay_.SetLineSpace(4);
			// textIdx_ starts at 0, so the layout begins with the first page.
			form.textLay_.SetText(form.textAry_[form.textIdx_]);

			return form;
		}
		/// <summary>
		/// Unlike the id overload, text holds pages only: the whole tab-split string becomes
		/// textAry_, the character index is passed in and nextIndex_ is fixed at -1.
		/// </summary>
		public static SubForm MakeTalkForm(int characterIndex, string text, string arg)
		{
			if (arg != null) {
				text = StringUtil.Replace(text, arg);
			}

			SubForm form = new SubForm();
			form.talkArg_ = arg;
			form.type_ = 0;
			form.x_ = 0;
			form.y_ = 0;
			form.select_ = 0;
			form.humanCharaIndex_ = characterIndex;
			form.nextIndex_ = -1;
			form.textAry_ = StringUtil.Split(text,  "\t");
			form.textIdx_ = 0;
			form.textLay_ = new kairo.unity.ui.TextLayout();
			form.textLay_.SetSize(172, 60);
			form.textLay_.SetSpeed(3000);
			form.textLay_.SetColor(Graphics.GetColorOfRGB(37, 35, 54));
			form.textLay_.SetLineSpace(4);
			form.textLay_.SetText(form.textAry_[form.textIdx_]);

			return form;
		}
		public static SubForm MakeEvent(string var_event, string arg, int eventMsgId)
		{
			if (Jp()) {
				var_event = StringUtil.Replace(var_event, arg);
				
			} else {
				// Outside Jp, event ids 69 to 72 ignore arg and take an amount from SP_MONEY at
				// eventMsgId - 69, so 70 reads SP_MONEY[1].
				if (eventMsgId >= 69 && eventMsgId <= 72) {
					var_event = StringUtil.Replace(var_event, YEN("万円", SP_MONEY[eventMsgId - 69]));
				} else {
					var_event = StringUtil.Replace(var_event, arg);
				}
			}

			string[] v_e = StringUtil.Split(var_event, "\t");

			SubForm form = new SubForm();
			form.eventIds_ = new int[v_e.Length];
			form.eventTexts_ = new string[v_e.Length];
			// Each tab field is "id&text". The id before "&" is parsed into eventIds_ and the part
			// after it goes to eventTexts_ at the same index, so the two arrays stay parallel.
			for (int i = 0; i < v_e.Length; i++) {
				string[] eTxts = StringUtil.Split(v_e[i], "&", false, false, false);
				form.eventIds_[i] = JInteger.ParseInt(eTxts[0]);
				form.eventTexts_[i] = eTxts[1];
			}

			form.type_ = 11;
			form.x_ = 0;
			form.y_ = 0;
			form.select_ = 0;

			return form;
		}
		
		public static SubForm MakeNews(int id, string arg)
		{
			main.AppData appData = main.AppData.GetInstance();

			// text replace.
			string news = StringUtil.Replace(appData.newsTexts_[id], arg);
			// Every "<po=m>" tag is removed from the news text before layout.
			news = StringUtil.Replace(news, "<po=m>", string.Empty);

			SubForm form = new SubForm();
			form.type_ = 15;
			form.x_ = 0;
			form.y_ = 0;
			form.select_ = 0;
			form.name_ = appData.newsTitles_[id];
			form.text_ = news;
			form.textLay_ = new kairo.unity.ui.TextLayout(false, true);
			form.textLay_.SetSize(159, 106);
			form.textLay_.SetColor(Graphics.GetColorOfRGB(37, 35, 54));
			form.textLay_.SetLineSpace(6);
			form.textLay_.SetText(news);
			// Flush runs before GetHeight is read below for the page count.
			form.textLay_.Flush();

			form.page_ = 0;
			// The height plus 6, divided by 18, gives a line count, and adding 5 before dividing
			// by 6 rounds up to pages of six lines. A height of 120 gives 7 lines and 2 pages; a
			// height of 102 gives 6 lines and 1 page.
			form.pagesNum_ = (int)((form.textLay_.GetHeight() + 6) / 18 + (6f -1))/ 6;

			return form;
		}
	}
}
