/*
 * Drawing and effect helpers for AppData: they draw sprite frames and digit strings, format money
 * with commas, test rectangles for overlap, draw or register scrollbars, push forms and queue
 * effects. Sprite drawing reads per-part int arrays from a Seb frame, and the number routines draw
 * each character as a frame of a digit Seb taken from resCom_. Effects are not drawn here: each
 * AddEffect call appends one int array to effect_ or effect_subWin_. Element 0 of that array is a
 * type code, and the wait is stored negated. GetBRectSeb returns the shared tmpInt4_ buffer, so
 * each call overwrites the previous result.
 */
namespace main
{
	using System;

	using java.lang;
	using kairo.unity.surface;
	using kairo.unity.ui;
	using kairo.unity.util;


	public partial class AppData
	{
		/// <summary>
		/// Seb画像描画
		/// </summary>
		public void DrawSeb(Graphics g, int x, int y, Seb seb, Image img, int frame)
		{
			// Returns without drawing when either the Seb or the image is missing, so callers may
			// pass resources that are not loaded yet.
			if (seb == null || img == null) return;
			// Each row is one sprite part: slots 2 to 5 go to DrawImage after the position, and
			// slots 6 and 7 are offsets added to x and y.
			int[][] sp_data = seb.GetSprites(frame);
			if (sp_data == null) return;

			for (int i = 0;i < sp_data.Length; i++)
			{
				int[] sp_d = sp_data[i];

				if (sp_d == null) continue;

				// Here a negative slot 1 only marks the part to skip, while DrawSebReverse also
				// uses slot 1 as an index into its image array.
				if (sp_d[1] < 0) continue;

				g.DrawImage(img, x + sp_d[6],y + sp_d[7], sp_d[2], sp_d[3], sp_d[4], sp_d[5]);
			}
		}

		/// <summary>
		/// Seb画像を左右反転して描画
		/// </summary>
		public void DrawSebReverse(Graphics g, int x, int y, Seb seb, int frame, Image[] imgs)
		{
			// Unlike DrawSeb there is no null check on seb, so the caller must pass a loaded one.
			int[][] sp_data = seb.GetSprites(frame);
			if (sp_data == null) return;

			foreach(int[] sp_d in sp_data)
			{
				if (sp_d == null) continue;
				if (sp_d[1] < 0) continue;

				// The part is placed mirrored about x, with its left edge at x - offset - width.
				// For example, offset 10 and width 16 at x 100 cover 74..90, the mirror of
				// 110..126. imgs needs an entry for every non-negative slot 1 value.
				g.DrawImage(imgs[sp_d[1]], x - sp_d[6] - sp_d[4], y + sp_d[7], sp_d[2], sp_d[3], sp_d[4], sp_d[5]);
			}
		}

		/// <summary>
		/// ※coordsに特化した処理
		/// 矩形チェック
		/// </summary>
		/// <returns> 衝突しているかどうかを返す </returns>
		public static bool ColRect(int x, int y, int left, int top, int right, int bottom)
		{
			// The comparisons are strict, so a point lying exactly on an edge, such as x == left,
			// counts as outside.
			return left < x && x < right && top < y && y < bottom;
		}

		/// <summary>
		/// 四角形同士が衝突しているかチェック
		/// </summary>
		/// <returns>衝突しているかどうか</returns>
		public static bool ColRect(int left1, int top1, int right1, int bottom1, int left2, int top2, int right2, int bottom2)
		{
			// The test is inclusive: rectangles that only touch, with right1 == left2, still count
			// as colliding. It fails only when one rectangle lies wholly to one side of the other.
			if ((right1 < left2) || (bottom1 < top2) || (left1 > right2) || (top1 > bottom2))
			{
				return false; //当たり判定失敗
			}

			return true;
		}

		/// <summary>
		/// 四角形同士が衝突しているかチェック
		/// </summary>
		/// <returns> 衝突しているかどうか </returns>
		public static bool ColRect(float left1, float top1, float right1, float bottom1, float left2, float top2, float right2, float bottom2)
		{
			// x軸の判定
			if (right1 < left2)
				return false;
			// This float version uses the same inclusive rule as the int one, checking one side at
			// a time.
			if (bottom1 < top2)
				return false;
			if (left1 > right2)
				return false;
			if (top1 > bottom2)
				return false;

			// 衝突の当たり判定成功
			return true;
		}

		/// <summary>
		/// 金額表示をカンマ区切りに変換する
		/// </summary>
		public static String CommaSeparate(long value)
		{
			// The sign is removed before grouping and added back at the end, so the loop below
			// only sees digit characters.
			bool negative = value < 0;
			if (negative) {
				value = -(value);
			}
			String val = String.Concat("", value);
			String result = "";
			int offset = 0;
			// Digits are prepended from last to first, and a comma goes in before each further
			// digit once a group of three is done. For example, 1234567 becomes "1,234,567", and 0
			// becomes "0".
			for (int i = StringEx.Length(val) - 1; i >= 0; i--)
			{
				if (offset > 0 && (offset % 3) == 0) {
					result = String.Concat(',', result);
				}
				result = String.Concat(StringEx.CharAt(val, i), result);
				offset += 1;
			}
			if (negative) {
				result = "-" + result;
			}
			return result;
		}

		/// <summary>
		/// Seb画像サイズ取得
		/// </summary>
		/// <returns>Rect[x,y,w,h]画像サイズ</returns>
		public int[] GetBRectSeb(Seb seb, int x, int y, int frame)
		{
			// The bounding rect is shifted by x and y. The caller gets tmpInt4_ itself and must
			// copy it if it keeps the values past the next call.
			int[] bounding_rect = seb.GetBoundingRect();
			tmpInt4_[0] = x + bounding_rect[0];
			tmpInt4_[1] = y + bounding_rect[1];
			tmpInt4_[2] = bounding_rect[2];
			tmpInt4_[3] = bounding_rect[3];
			return tmpInt4_;
		}

		/// <summary>
		/// 縦のスクロールバー描画
		/// </summary>
		public void DrawVerticalScroll(Graphics g, int x, int y, int w, int h, int value, int maximum, int largeChange)
		{
			//全幅
			if (maximum < largeChange - 1)
				maximum = largeChange - 1;

			// Draws the track: a one-pixel vertical line at x+1 and horizontal lines at the top
			// and near the bottom.
			g.SetColor(Graphics.GetColorOfRGB(78, 85, 205));
			g.FillRect(x + 1, y, 1, h - 2);

			g.SetColor(Graphics.GetColorOfRGB(53, 23, 216));
			g.FillRect(x, y, w, 1);

			g.SetColor(Graphics.GetColorOfRGB(53, 23, 216));
			g.FillRect(x, y - 1 + h - 2, w, 1);

			//描画横幅
			if (maximum < 0)
				maximum = 0;

			// Despite the name, barx is the thumb's y position: value is scaled from 0..maximum+1
			// to the height. With h=100, maximum=199, value=50 and largeChange=20, barx is y+25
			// and barw is 10. The clamp above makes barw at most h.
			int barx = y + value * h / (maximum + 1);
			int barw = largeChange * h / (maximum + 1);

			//バー上限値を超える場合
			if (barx + barw > y + h)
			{
				// Cuts the thumb off where the track ends when value places it partly past the
				// bottom.
				barw = y + h - barx;
			}
			//描画する必要がない場合
			if (barw <= 0)
				return;

			//描画
			g.SetColor(Graphics.GetColorOfRGB(53, 23, 216));
			g.FillRect(x, barx, w, barw);

			g.SetColor(Graphics.GetColorOfRGB(78, 85, 205));
			// Four corner pixels in the lighter colour are drawn on top of the thumb.
			g.FillRect(x, barx, 1, 1);
			g.FillRect(x + w - 1, barx, 1, 1);
			g.FillRect(x, barx + barw - 1, 1, 1);
			g.FillRect(x + w - 1, barx + barw - 1, 1, 1);
		}

		public void DrawVerticalScroll2(Graphics g, int x, int y, int w, int h, int value, int maximum, int largeChange)
		{
			// Nothing is drawn here: a touch region is registered with GameView, and maximum+1 and
			// largeChange go in the option array.
			surface.GameView.AddTouch(g, 12, x, y, w - 1, h, 262144, TouchOption.Create(new int[] { maximum + 1, largeChange, 131072 }));
		}
		public void DrawVerticalScroll3(Graphics g, int x, int y, int w, int h, int value, int maximum, int largeChange)//読み物のContainer用
		{
			//全幅
			if (maximum < largeChange - 1)
				maximum = largeChange - 1;

			// The same clamp as the drawing version is applied, but maximum itself is passed where
			// DrawVerticalScroll2 passes maximum+1.
			surface.GameView.AddTouch(g, 29, x, y, w - 1, h, 262144, TouchOption.Create(new int[] { maximum, largeChange, 131072 }));
		}

		/// <summary>
		/// 横のスクロールバー描画
		/// </summary>
		public void DrawHorizontallScroll(Graphics g, int x, int y, int w, int h, int value, int maximum, int largeChange)
		{
			//全幅
			if (maximum < largeChange - 1)
				maximum = largeChange - 1;

			g.SetColor(Graphics.GetColorOfRGB(78, 85, 205));
			g.FillRect(x, y + 1, w - 2, 1);

			g.SetColor(Graphics.GetColorOfRGB(53, 23, 216));
			g.FillRect(x, y, 1, h);

			g.SetColor(Graphics.GetColorOfRGB(53, 23, 216));
			g.FillRect(x - 1 + w - 2, y, 1, h);

			//描画横幅
			if (maximum < 0)
				maximum = 0;

			// Uses the same proportion along the width. With w=200, maximum=9, value=3 and
			// largeChange=5, barx is x+60 and barw is 100.
			int barx = x + value * w / (maximum + 1);
			int barw = largeChange * w / (maximum + 1);

			//バー上限値を超える場合
			if (barx + barw > x + w)
			{
				barw = x + w - barx;
			}
			//描画する必要がない場合
			if (barw <= 0)
				return;

			//描画
			g.SetColor(Graphics.GetColorOfRGB(53, 23, 216));
			g.FillRect(barx, y, barw, h);

			g.SetColor(Graphics.GetColorOfRGB(78, 85, 205));
			// Corner pixels of the thumb, matching the vertical bar.
			g.FillRect(barx, y, 1, 1);
			g.FillRect(barx, y + h - 1, 1, 1);
			g.FillRect(barx + barw - 1, y, 1, 1);
			g.FillRect(barx + barw - 1, y + h - 1, 1, 1);
		}

		/// <summary>数値描画
		/// </summary>
		public void DrawNumImage(Graphics g, int seb, string header,long value, string footer, int x, int y)
		{
			// The shorter overloads fill in empty header and footer, padding 0 and anchor 1 before
			// calling the full version.
			DrawNumImage(g, seb, header, value, footer, x, y, 0, 1);
		}
		public void DrawNumImage(Graphics g, int seb, string header,long value, string footer, int x, int y, int padding)
		{
			DrawNumImage(g, seb, header, value, footer, x, y, padding, 1);
		}




		public void DrawNumImage(Graphics g, int seb, long value, int x, int y, int padding, int anchor)
		{
			DrawNumImage(g, seb, "", value, "", x, y, padding, anchor);
		}

		public void DrawNumImage(Graphics g, int seb, long value, int x, int y)
		{
			DrawNumImage(g, seb, "", value, "", x, y, 0, 1);
		}
		public void DrawNumImage(Graphics g, int seb, string header,long value, string footer, int x, int y, int padding, int anchor)
		{
			ResourceManager rm = resCom_;
			// Every cell advances by slot 4 of the frame-0 sprite, the glyph width, plus padding.
			int width = rm.seb[seb].GetSprite(0, 0)[4];
			long digits = 1;
			long divide = 1;
			long va = value;
			// Counts the digits and the highest power of ten. For 4071 this gives 4 digits and
			// divide 1000. A value of 0 or less leaves the loop at once with 1 digit.
			while ((va / 10) > 0)
			{
				va = va / 10;
				divide *= 10;
				digits++;
			}
			long total_width = digits + header.Length + footer.Length;
			// Padding is counted only between cells: 5 cells of width 8 with padding 2 give a
			// width of 48.
			total_width = total_width * (width + padding) - padding;
			// Anchor bit 2 centres the string on x and bit 4 right-aligns it, both using
			// total_width.
			if (BitUtil.Check(anchor, 2))
			{
				x -= (int)(total_width / 2);
			}
			else if (BitUtil.Check(anchor, 4))
			{
				x -= (int)total_width;
			}
			for (int i = 0; i < header.Length; i++)
			{
				char c = StringEx.CharAt(header, i);
				if (c != ' ')
				{
					// The frame index is the character minus '0', so digit characters map to digit
					// frames. A space draws nothing but still advances x.
					rm.seb[seb].DrawFrame(g, x, y, rm.img, c - '0');
				}
				x += width + padding;
			}
			va = value;
			for (int k = 0; k < digits; k++)
			{
				// Digits are drawn most significant first: 4071/1000 is 4 with remainder 71, and
				// then divide 100 gives 0, so inner zeros are drawn too.
				rm.seb[seb].DrawFrame(g, x, y, rm.img, (int)(va / divide));
				va = va % divide;
				divide = divide / 10;
				x += width + padding;
			}
			for (int j = 0; j < footer.Length; j++)
			{
				char c = StringEx.CharAt(footer, j);
				if (c != ' ')
				{
					rm.seb[seb].DrawFrame(g, x, y, rm.img, c - '0');
				}
				x += width + padding;
			}
		}






		/// <summary>
		/// 金額表示に特化したseb描画
		/// </summary>
		public void DrawNumImageComma(Graphics g, int seb, long in_value, int x, int y, int padding, int comma_padding, int anchor)
		{
			// Since fixed_float_point is -1, str_padding stays 0 and the SubstringJ below keeps
			// the whole string.
			int fixed_float_point = -1;
			int str_padding = 0;
			if (fixed_float_point != -1)
				str_padding = fixed_float_point + 2 + (fixed_float_point + 2) / 3;
			int magin = 0;
			// The width is estimated as 8 px per character of the decimal text plus comma_padding
			// for each comma; 1234567 gives 56 + 2*comma_padding. Anchor is compared with ==, not
			// with bit checks.
			magin += StringEx.Length("" + in_value) * 8;
			int comma_num = (StringEx.Length("" + in_value) - 1) / 3;
			magin += comma_num * comma_padding;
			if (anchor == 2)
				x -= magin / 2;
			else if (anchor == 4)
				x -= magin;
			String value_Sep = CommaSeparate(in_value); //3桁ずつカンマを入れて表示する
			value_Sep = StringEx.SubstringJ(value_Sep, 0, StringEx.Length(value_Sep) - str_padding);
			bool comma_mode = false;
			for (int i = 0; i < StringEx.Length(value_Sep); i++)
			{
				char value = StringEx.CharAt(value_Sep, i);
				// A comma is not drawn when it is reached. It shifts the next digit right by
				// comma_padding, and frame 10 is then drawn 2 px left of that digit.
				if (value == ',')
				{
					comma_mode = true;
					continue;
				}
				if (comma_mode)
					x += comma_padding;
				// Digit characters map to frames 0 to 9.
				resCom_.seb[seb].DrawFrame(g, x, y, resCom_.img, value - '0');
				if (comma_mode)
				{
					resCom_.seb[seb].DrawFrame(g, x - 2, y, resCom_.img, 10);
					comma_mode = false;
				}
				x += 8;
			}
		}
		//ダイアログ描画関連*************************
		public bool Push(kairo.unity.form.FormBase form)
		{
			// Stacks the form on top of the current form of the FormManager singleton and returns
			// the manager's result.
			form.FormManager manager = global::form.FormManager.GetInstance();
			return manager.Push(manager.GetCurrentForm(), form);
		}

		//****************************************  エフェクト関連
		public void AddEffectIncome(int nowStoreIndex, int x, int y, int value, int wait)
		{
			// An effect record is an int array: element 0 is the type, and the wait is stored
			// negated, so wait 5 becomes -5. Each type has its own layout, and the code that reads
			// a record must match it.
			effect_.AddElement(new int[] { 0, nowStoreIndex, x, y, value, -wait });
		}
		public void AddEffectOlder(int nowStoreIndex, int x, int y, int value, int wait)
		{
			effect_.AddElement(new int[] { 1, nowStoreIndex, x, y, value, -wait });
		}

		public void AddEffectHumanFukidashi(int nowStoreIndex, int wait, int time, int job, int str_category, int str_id, int str_w, int customer_id)
		{
			effect_.AddElement(new int[] { 2, nowStoreIndex, -wait, time, job, str_category, str_id, str_w, customer_id });
		}
		public void AddEffectStoreEvaFukidashi(int nowStoreIndex, int wait, int customer_id, int pri_value, int after_value)
		{
			effect_.AddElement(new int[] { 3, nowStoreIndex, -wait, customer_id, pri_value, after_value });
		}

		public void AddEffectExp(int nowStoreIndex, int wait, int time1, int time2, int vy, int ay, int customer_id, int value)
		{
			effect_.AddElement(new int[] { 4, nowStoreIndex, -wait, time1, time2, vy, ay, customer_id, value });
		}
		public void AddEffectLvUp(int nowStoreIndex, int wait, int time1, int time2, int vy, int ay, int customer_id)
		{
			effect_.AddElement(new int[] { 5, nowStoreIndex, -wait, time1, time2, vy, ay, customer_id });
		}
		public void AddEffectGetEnergy(int nowStoreIndex, int wait, int customer_id, int now_value)
		{
			// Velocity and acceleration are computed over the distance EFF_GETEVE_DIS and half of
			// EFF_GETENE_TIME2, and EFF_GETENE_WAIT adds to the wait.
			int vy = (int)game.GameUtil.SetVStop(data.PlayerData.EFF_GETEVE_DIS, data.PlayerData.EFF_GETENE_TIME2 / 2);
			int ay = (int)game.GameUtil.SetAStop(data.PlayerData.EFF_GETEVE_DIS, data.PlayerData.EFF_GETENE_TIME2 / 2);
			effect_.AddElement(new int[] { 6, nowStoreIndex, -wait - data.PlayerData.EFF_GETENE_WAIT, customer_id, now_value, vy, ay });
		}

		public void AddEffectStudyB2(int nowStoreIndex, int wait, int TIME, int wait2, int icon, int DIS, int disp_value)
		{
			//位置調整
			int chiK = 0;
			// The clerk's x divided by EVA_MAX is checked against 33, 60 and 72 together with its
			// direction to pick one of three anchors. For example, 50 with direct 1 gives chiK 1
			// and sx 60000.
			int trunK = (int)data.PlayerData.kitchen_clerk.pos.x_ / EVA_MAX;
			if (trunK < 33 || (trunK < 60 && data.PlayerData.kitchen_clerk.direct == 2))
				chiK = 0;
			else if (trunK < 60 && data.PlayerData.kitchen_clerk.direct == 1)
				chiK = 1;
			else if (trunK < 72 && data.PlayerData.kitchen_clerk.direct == 2)
				chiK = 1;
			else
				chiK = 2;
			int sx = 0;
			if (chiK == 0)
				sx = 33000;
			else if (chiK == 1)
				sx = 60000;
			else
				sx = 72000;
			// Adds the view centre minus 120, in EVA_MAX units. The short soft-label branch below
			// subtracts that same term again and takes sy from 226000 divided by the scale rate.
			sx += (form.GameForm.VIEW_X + form.GameForm.VIEW_W) / 2 *EVA_MAX - 240*EVA_MAX/2;
			int sy = (form.GameForm.VIEW_Y + form.GameForm.VIEW_H - 14) * EVA_MAX;

			//ソフトボタンエリアが狭くなった時の座標指定
			if (isSoftLabelSpaceShort())
			{
				sx += -((form.GameForm.VIEW_X + form.GameForm.VIEW_W) / 2 *EVA_MAX - 240*EVA_MAX/2);
				sy = (int)(226000f / getSoftLabelSpaceScaleRate());
			}

			//終了後戻る座標(エネルギーあたり)
			DIS *= EVA_MAX;
			int vx = 0;
			int vy = (int)game.GameUtil.SetVStop(DIS, TIME);
			int ay = (int)game.GameUtil.SetAStop(DIS, TIME);

			// The stored duration is TIME + wait2.
			effect_.AddElement(new int[] { 8, nowStoreIndex, -wait, TIME + wait2, sx, sy, vx, vy, ay, icon, disp_value });
		}

		public void AddEffectStudyFukidashi(int nowStoreIndex, int wait, int time, int str_category, int str_id, int str_w)
		{
			// Removes any existing type 11 record first, so at most one is queued. The i--
			// re-checks the same index, because removal shifts the later elements down.
			for (int i = 0;i < effect_.Size();i++)
			{
				int[] effect = (int[])effect_.ElementAt(i);
				if (effect[0] == 11)
				{
					effect_.RemoveElement(effect);
					i--;
				}
			}
			effect_.AddElement(new int[] { 11, nowStoreIndex, -wait, time, str_category, str_id, str_w });
		}
		public void AddEffectHumanFukidashi(int wait, int time, int str_category, int str_id, int str_w, int customer_id)
		{
			// This overload has no store index, so in type 12 the wait sits at index 1, unlike
			// type 2.
			effect_.AddElement(new int[] { 12, -wait, time, str_category, str_id, str_w, customer_id });
		}
		public void AddEffectBonusIcon(int wait, int time, int icon_id, int customer_id, int ox, int direct)
		{
			effect_.AddElement(new int[] { 13, -wait, time, icon_id, customer_id, ox, direct });
		}

		public void AddEffectKiraKira(int nowStoreIndex, int wait, int time)
		{
			effect_.AddElement(new int[] { 14, nowStoreIndex, -wait, time });
		}

		public void AddEffectMoney(int nowStoreIndex, int wait, int time, int sx, int sy)
		{
			effect_.AddElement(new int[] { 15, nowStoreIndex, -wait, time, sx, sy });
		}
		public void AddEffectDoron1(int nowStoreIndex, int wait, int time, int sx, int sy)
		{
			effect_.AddElement(new int[] { 16, nowStoreIndex, -wait, time, sx, sy });
		}
		public void AddEffectDoron2(int nowStoreIndex, int wait, int time, int sx, int sy)
		{
			effect_.AddElement(new int[] { 17, nowStoreIndex, -wait, time, sx, sy });
		}

		public void AddEffectFS(int wait, int time1, int time2, int px, int py, int vy, int ay, int icon, int value)
		{
			// Type codes 16 and 17 are also used in effect_ for other effects, so a code only has
			// meaning within its own list.
			effect_subWin_.AddElement(new int[] { 16, -wait, time1, time2, px, py, vy, ay, icon, value });
		}
		public void AddEffectFSTresure(int wait, int time1, int time2, int px, int py, int vy)
		{
			effect_subWin_.AddElement(new int[] { 17, -wait, time1, time2, px, py, vy });
		}
		public void AddEffectMDevFinish(int wait, int time1, int time2, int px, int py, int vy, int ay, int bottom_py, int value)
		{
			effect_subWin_.AddElement(new int[] { 18, -wait, time1, time2, px, py, vy, ay, bottom_py, value });
		}
		public void AddEffectMDevFinishEnMoney(int wait, int time1, int time2, int px, int py, int vy, int ay, int bottom_py, int value)
		{
			effect_subWin_.AddElement(new int[] { 19, -wait, time1, time2, px, py, vy, ay, bottom_py, value });
		}

		/// <summary>
		/// ふきだし描画
		/// </summary>
		public static void draw_fukidashi_debug(Graphics g, int x, int y, int fukidashiId)
		{
			// The balloon text is the localized debug message for the id, trimmed. Only the ids
			// listed below get a different text colour.
			Balloon fuki = new Balloon(Language.LT(fukiMessageDebug[fukidashiId], "").Trim(), unchecked((int)0xFF0C45FB));
			if (fukidashiId == 94 || fukidashiId == PTOTO_TITLE39 || fukidashiId == 96 || fukidashiId == 97 || fukidashiId == 71)
				fuki.TextColor = unchecked((int)0xFFFF3838);
			fuki.Draw(g, x, y);
		}

	}
}
