/*
 * Draws parts of the sub-form: command labels, segmented meters, an eight-axis radar graph, a
 * store income bar graph and a monthly or yearly income and expense report. It also fills the
 * clerk lists that other screens page through. SetClerkJobOfferList fills clerk_r and appends
 * picks to ary2. SetClerkWindowData then reads ary2 (or other clerk sources) at page2_ and
 * rebuilds ary1. The two store drawing methods read the per-store, per-month tables in p_data, and
 * use apdat_.save_.ints[2] to pick the entry for the monthly figures. Draw_storeIncomeGraph must
 * call p_data.SetStoreIncomeGraph before it reads storeIncome and its min and max.
 */
using System;
using kairo.unity;
using kairo.unity.ui;
using kairo.unity.util;
using java.lang;
using java.util;
using game;
using main;
using data;
using kairo.unity.form;
namespace form
{
	
	public partial class  SubForm:MyFormBase
	{
		public  void  DrawCommand(kairo.unity.ui.Graphics g, System.String str, int x, int y, bool active, bool cursor)
		{
			DrawCommand(g, str, x, y, 0, active, 1, cursor);
		}
		public  void  DrawCommand(kairo.unity.ui.Graphics g, System.String str, int x, int y, int anchor, bool active, bool cursor)
		{
			DrawCommand(g, str, x, y, anchor, active, 1, cursor);
		}
		/// <summary>
		/// The two shorter overloads end up here with margin 1, and the first also sets anchor 0.
		/// The actual drawing is done by apdat_, which also receives this form and loopCounter_ so
		/// the cursor can be animated frame by frame.
		/// </summary>
		public  void  DrawCommand(kairo.unity.ui.Graphics g, System.String str, int x, int y, int anchor, bool active, int margin, bool cursor)
		{
			apdat_.DrawCommand(g, str, x, y, anchor, active, margin, cursor, this, loopCounter_);
		}
		private  void  DrawMeter(kairo.unity.ui.Graphics g, int x, int y, int value, int max)
		{
			DrawMeter(g, x, y, value, max, TYPE_MDEV_CLERK_SELECT);
		}
		private  void  DrawMeter(kairo.unity.ui.Graphics g, int x, int y, int value, int max, int scaleNum)
		{
			DrawMeter(g, x, y, value, max, scaleNum, false);
		}
		/// <summary>
		/// Draws scaleNum 1-pixel columns 2 pixels apart inside a dark frame. Each column stands
		/// for max/scaleNum units and is filled up to 4 pixels high. The shorter overloads default
		/// scaleNum to TYPE_MDEV_CLERK_SELECT and rev to false.
		/// </summary>
		private  void  DrawMeter(kairo.unity.ui.Graphics g, int x, int y, int value, int max, int scaleNum, bool rev)
		{
			// Clamping keeps an out-of-range value from lighting more columns than exist.
			value = main.AppData.Clamp(value, 0, max);
			// These shifts are undone by the +28 and +2 below, so the frame's outer corner lands
			// exactly on the caller's (x, y).
			x -= 28;
			y -= 2;
			g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(0, 0, 0));
			g.FillRect(x + 28, y + 2, scaleNum * 2 + 3, 8);
			g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(64, 64, 64));
			g.FillRect(x + 29, y + 3, scaleNum * 2 + 1, 6);
			
			// Each column covers this many units of value. For example, with max 100 and scaleNum
			// 10, add is 10.
			int add = max / scaleNum;
			int nowValue = value;
			
			int px = x + 30;
			// When rev is set, drawing starts at the rightmost column and steps left, so the meter
			// fills from the right.
			if (rev)
			{
				px += (scaleNum - 1) * 2;
			}
			
			// nowValue drops by one column's worth after each column. A column is full while at
			// least add units remain, partly filled for the remainder, and empty once nowValue is
			// zero or below.
			for (int n = 0; n < scaleNum; n++, nowValue -= add)
			{
				
				g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(32, 32, 32));
				g.FillRect(px, y + 4, 1, 4);
				// The height is the remaining value in quarters of a column, capped at 4 by
				// ClampMax. Tracing value 35 with add 10 gives 4, 4, 4, 2, then -2, so three full
				// columns and one half column are lit.
				int meterHeight = main.AppData.ClampMax((nowValue * 4 / add), 4);
				if (meterHeight > 0)
				{
					g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(64, 255, 128));
					g.FillRect(px, y + 4 + 4 - meterHeight, 1, meterHeight);
				}
				
				if (rev)
				{
					px -= 2;
				}
				else
				{
					px += 2;
				}
			}
		}
		
		/// <summary>
		/// Entry 8 of MENUGRAPH_POINTPOS is the centre and entries 0 to 7 are the vertices. param1
		/// and param2 hold the start and end value for each axis, and frame animates between them.
		/// </summary>
		public  void  DrawGraph_menuElement(kairo.unity.ui.Graphics g, int ox, int oy, int[] param1, int[] param2, int frame)
		{
			int rb;
			int bp = 1;
			int hx, hy, tx, ty;
			g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(214, 214, 214));
			// Spokes from the centre out to each of the eight vertices.
			for (int i = 0; i < 8; i++)
			{
				hx = ox + MENUGRAPH_POINTPOS[8][0];
				hy = oy + MENUGRAPH_POINTPOS[8][1];
				tx = ox + MENUGRAPH_POINTPOS[i][0];
				ty = oy + MENUGRAPH_POINTPOS[i][1];
				g.DrawLine(hx, hy, tx, ty, bp);
			}
			
			g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(160, 160, 160));
			// The outer octagon; the index wraps from vertex 7 back to vertex 0.
			for (int i = 0; i < 8; i++)
			{
				hx = ox + MENUGRAPH_POINTPOS[i][0];
				hy = oy + MENUGRAPH_POINTPOS[i][1];
				tx = ox + MENUGRAPH_POINTPOS[(i + 1) % 8][0];
				ty = oy + MENUGRAPH_POINTPOS[(i + 1) % 8][1];
				g.DrawLine(hx, hy, tx, ty, bp);
			}
			
			// Draws one label icon per axis at MENUGRAPH_RECTPOS, using sprite indices 8 to 15 (i
			// plus rb).
			for (int i = 0; i < 8; i++)
			{
				rb = 8;
				hx = ox + MENUGRAPH_RECTPOS[i][0];
				hy = oy + MENUGRAPH_RECTPOS[i][1];
				apdat_.DrawSeb(g, hx, hy, apdat_.resCom_.seb[TYPE_FOODSEARCH_MAIN], apdat_.resCom_.img[TYPE_RECIPE_DICTIONARY], i + rb);
			}
			
			
			{
				int p, p1;
				for (int i = 0; i < 8; i++)
				{
					// RateConvert is first applied to frame on a 0 to 25 scale between the axis's
					// two param values, for this axis and the next one. Each result then places a
					// point on its spoke between the centre and the vertex.
					p = game.GameUtil.RateConvert(frame, 0, 25, param1[i], param2[i], true);
					p1 = game.GameUtil.RateConvert(frame, 0, 25, param1[(i + 1) % 8], param2[(i + 1) % 8], true);
					hx = ox + game.GameUtil.RateConvert(p, 0, TYPE_EXPLAIN2, MENUGRAPH_POINTPOS[8][0], MENUGRAPH_POINTPOS[i][0], true);
					hy = oy + game.GameUtil.RateConvert(p, 0, TYPE_EXPLAIN2, MENUGRAPH_POINTPOS[8][1], MENUGRAPH_POINTPOS[i][1], true);
					tx = ox + game.GameUtil.RateConvert(p1, 0, TYPE_EXPLAIN2, MENUGRAPH_POINTPOS[8][0], MENUGRAPH_POINTPOS[(i + 1) % 8][0], true);
					ty = oy + game.GameUtil.RateConvert(p1, 0, TYPE_EXPLAIN2, MENUGRAPH_POINTPOS[8][1], MENUGRAPH_POINTPOS[(i + 1) % 8][1], true);
					// The same edge is drawn five times. The offsets from MENUGRAPH_OFF add up as
					// c counts down, so the four light passes trail away from the final dark red
					// line. That dark red line is drawn last, on top, carrying the sum of all four
					// offsets.
					for (int c = 4; c >= 0; c--)
					{
						if (c > 0)
						{
							hx += MENUGRAPH_OFF[c - 1][0];
							hy += MENUGRAPH_OFF[c - 1][1];
							tx += MENUGRAPH_OFF[c - 1][0];
							ty += MENUGRAPH_OFF[c - 1][1];
						}
						if (c == 0)
						{
							g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(199, 0, 46));
						}
						else
						{
							g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(255, 128, 100));
						}
						g.DrawLine(hx, hy, tx, ty, bp);
					}
				}
			}
		}
		//所持人員の個人情報を表示
		private  void  SetClerkWindowData(int type_)
		{
			
			// ary1 is rebuilt on every call, so it ends up empty whenever no clerk is resolved,
			// including for type_ values that none of the branches handle.
			ary1 = new java.util.Vector();
			
			data.ClerkData clerkData = null;
			// Type 26, like type 78, takes the clerk on the current page of ary2. Types 27 and 28
			// use the fixed clerkData_index instead.
			if (type_ == 26 || type_ == 27 || type_ == 28)
			{
				if (type_ == 26)
				{
					clerkData = (data.ClerkData) (ary2.ElementAt(page2_));
				}
				else
				{
					clerkData = apdat_.clerkData_[clerkData_index];
				}
			}
			else if (type_ == 30)
			{
				// With no stocked clerks, the form is popped and event 45 is fired. clerkData
				// stays null, so the method returns with ary1 empty.
				if (p_data.clerks_stock.Size() == 0)
				{
					// 店員が居ない場合の処理
					formMan_.Pop();
					apdat_.ExecEvent(45, null, null);
				}
				else
				{
					int clerkIndex = ((java.lang.JInteger) (p_data.clerks_stock.ElementAt(page2_))).IntValue();
					clerkData = apdat_.clerkData_[clerkIndex];
				}
			}
			
			else if (type_ == 78)
			{
				
				clerkData = (data.ClerkData) (ary2.ElementAt(page2_));
			}
			
			if (clerkData == null)
				return ;
			// Only jobs with a positive level are listed, as {job index, level} pairs. For
			// example, job_lv_ {0, 3, 0, 1} gives ary1 = [{1, 3}, {3, 1}].
			for (int n = 0; n < clerkData.job_lv_.Length; n++)
			{
				if (clerkData.job_lv_[n] > 0)
				{
					ary1.AddElement(new int[]{n, clerkData.job_lv_[n]});
				}
			}
			return ;
		}
		public  void  SetClerkJobOfferList()
		{
			// Each bucket is created on first use and emptied on later calls, so clerk_r starts
			// every call holding no clerks.
			for (int c = 0; c < clerk_r.Length; c++)
			{
				if (clerk_r[c] == null)
				{
					clerk_r[c] = new java.util.Vector();
				}
				
				if (clerk_r[c].Size() > 0)
				{
					clerk_r[c].RemoveAllElements();
				}
			}
			int c1;
			for (int i = 0; i < apdat_.clerkData_.Length; i++)
			{
				// Clerks whose state_ is 1 are left out of every bucket.
				if (apdat_.clerkData_[i].state_ == 1)
				{
					continue; // 店舗に勤務していない人は除外
				}
				// 所属クラスで分類する
				
				for (c1 = 0; c1 < clerk_r.Length; c1++)
				{
					// A clerk goes into the first bucket c1 whose flag bit (1 << (2 + c1)) is set:
					// bit value 4 for bucket 0, 8 for bucket 1, and so on. A clerk with none of
					// these bits set is not bucketed.
					if (kairo.unity.util.BitUtil.Check(apdat_.clerkData_[i].flag_, (1 << (2 + c1))))
					{
						clerk_r[c1].AddElement(apdat_.clerkData_[i]);
						break;
					}
				}
			}
			
			// 上記０～１０クラスを選考度数分ループし、クラスを決定
			int[] rate = new int[]{60, 85, 95, 99, 100};
			int rand;
			// Three picks are attempted. ary2 is not cleared here, so picks are appended to
			// whatever it already holds.
			for (int p = 0; p < 3; p++)
			{
				rand = (int) (game.GameUtil.Random(rate[rate.Length - 1]));
				
				int sel_c = 0;
				// The thresholds are cumulative. A roll below 60 picks bucket 0, 60 to 84 picks
				// bucket 1, 85 to 94 picks bucket 2, 95 to 98 picks bucket 3, and 99 picks bucket
				// 4.
				for (sel_c = 0; sel_c < rate.Length; sel_c++)
				{
					if (rand < rate[sel_c])
						break;
				}
				
				// Starting from the chosen bucket, later buckets are tried in turn, wrapping
				// modulo clerk_r.Length. For example, a roll of 90 tries bucket 2 first, then
				// bucket 3, and so on.
				for (int t = 0; t < clerk_r.Length; t++)
				{
					int ci = (t + sel_c) % clerk_r.Length;
					if (clerk_r[ci].Size() == 0)
					{
						continue; // そのクラスの該当者がいない場合は飛ばす
					}
					ClerkData pick = (ClerkData) (clerk_r[ci].ElementAt(game.GameUtil.Random(clerk_r[ci].Size())));
					// An already listed clerk moves the search on to the next bucket rather than
					// redrawing from the same one. A pass can therefore add nobody, and ary2 may
					// gain fewer than three entries.
					if (ary2.IndexOf(pick) != - 1)
					{
						continue; // 既に選考されていたら決定しない
					}
					// 上記５つのクラスから数値分布に基づき、選考度数分店員を選出する
					// 選出した店員情報をリストに追加
					ary2.AddElement(pick);
					break; // 決定したら次のクラスに移る
				}
			}
			return ;
		}
		/// <summary>
		/// nowStore_index -1 draws the all-stores view, with stacked bars and per-store tabs. Any
		/// other value draws one store's bars and a prompt to move to that store.
		/// </summary>
		public  void  Draw_storeIncomeGraph(kairo.unity.ui.Graphics g, int nowStore_index)
		{
			g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(129, 187, 189));
			g.DrawRect(40, 86, 161, 62);
			g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(205, 232, 232));
			g.DrawRect(41, 87, 159, 60);
			g.DrawRect(42, 135, 158, 12);
			g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(242, 221, 225));
			g.DrawLine(18, 154, 222, 154, 1);
			g.DrawImage(apdat_.resCom_.img[TYPE_LEADER_STUDY2], 43, 136, 5, TYPE_MDEV_FOOD_SELECT, 157, 10);
			int px, py, rx;
			data.ClerkData cd1, cd2;
			int rt;
			int maxi, rp, rm;
			int income_sum = 0;
			int rset, xst;
			// 指定店舗が存在しない場合
			if (nowStore_index == - 1)
			{
				// The top two clerks are read from p_data.clerks at subWin_topClerkId and the next
				// index, and are clipped to the 20-pixel title band. The Japanese and other
				// layouts differ only in x positions.
				py = 64;
				g.SetColor(SC_WINDOW_BLACK);
				//全店舗表示
				if (MyFormBase.Jp())
				{
					g.DrawString(MyFormBase.LT("<0> 全店舗", apdat_.save_.strs[0]), 120, py, 2);
				}
				else
				{
					MyFormBase.PushFontSize(g, 10);
					g.DrawString(MyFormBase.LT("<0> 全店舗", apdat_.save_.strs[0]), 120, py + 1, 2);
					MyFormBase.BackFontSize(g);
				}
				//上位２名の表示
				cd1 = apdat_.clerkData_[((java.lang.JInteger) (p_data.clerks.ElementAt(p_data.subWin_topClerkId))).IntValue()];
				cd2 = apdat_.clerkData_[((java.lang.JInteger) (p_data.clerks.ElementAt(p_data.subWin_topClerkId + 1))).IntValue()];
				
				g.ClipRect(0, py - 5, 240, 20, true);
				if (MyFormBase.Jp())
				{
					game.HumanManager.Draw_clerk(g, tempDisp_human, 42, py + 26, cd1.id_, 13, 1, cd1.jobInfo_, false, cd1.job_);
					game.HumanManager.Draw_clerk(g, tempDisp_human, 198, py + 26, cd2.id_, 13, 2, cd2.jobInfo_, false, cd2.job_);
				}
				else
				{
					game.HumanManager.Draw_clerk(g, tempDisp_human, 36, py + 26, cd1.id_, 13, 1, cd1.jobInfo_, false, cd1.job_);
					game.HumanManager.Draw_clerk(g, tempDisp_human, 204, py + 26, cd2.id_, 13, 2, cd2.jobInfo_, false, cd2.job_);
				}
				g.PopClip();
				
				// This call fills storeIncome, storeIncome_min and storeIncome_max, which the bar
				// heights below depend on.
				p_data.SetStoreIncomeGraph(nowStore_index);
				px = 57;
				py = 136;
				rt = 0;
				// When the minimum is non-zero, the height range starts at 2 instead of 0.
				if (p_data.storeIncome_min != 0)
					rt = 2;
				for (int i = 0; i < 12; i++)
				{
					// 0左 11右
					rx = px + i * 12;
					py = 136;
					// 折れ線グラフを表示
					for (int j = 0; j < p_data.now_store.Length; j++)
					{
						if (p_data.now_store[j] == null)
							continue;
						// 色選択
						xst = 0;
						// xst selects the sprite column that colours each store's bars. The column
						// offsets differ for en-US.
						if (kairo.unity.util.Language.GetLanguageCode() == "en-US")
						{
							if (j == 1)
								xst = 18;
							else if (j == 2)
								xst = 27;
						}
						else
						{
							if (j == 1)
								xst = 37;
							else if (j == 2)
								xst = 46;
						}
						
						// Bars are scaled by absolute income into a height range that ends at 48.
						// A zero height draws nothing.
						rm = game.GameUtil.RateConvert(java.lang.JMath.Abs(p_data.storeIncome[j][i]), p_data.storeIncome_min, p_data.storeIncome_max, rt, 48, false);
						if (rm <= 0)
							continue; // 差がゼロの場合は棒を表示しない
						
						// A bar is drawn as a 26-pixel piece with the remainder stacked above it.
						// At the 48 maximum, that remainder is 22 pixels.
						if (rm > 26)
						{
							g.DrawImage(apdat_.resCom_.img[TYPE_GET_NEWMENU], rx, py - 26, xst, 0, 9, 26);
							g.DrawImage(apdat_.resCom_.img[TYPE_GET_NEWMENU], rx, py - 26 - (rm - 26), xst, 0, 9, rm - 26);
						}
						else
						{
							
							g.DrawImage(apdat_.resCom_.img[TYPE_GET_NEWMENU], rx, py - rm, xst, 0, 9, rm);
						}
						// Lowering py stacks the next store's bar on top of this one within the
						// same month column. py is reset for each of the 12 columns, which are
						// spaced 12 pixels apart from x 57.
						py -= rm;
					}
				}
				// 年間売上、月間売上を表示
				maxi = 0;
				// The yearly total adds the first figure of each entry over three stores and
				// twelve months. The monthly total uses only the entry at apdat_.save_.ints[2].
				for (int j = 0; j < 3; j++)
				{
					for (int i = 0; i < 12; i++)
					{
						maxi += p_data.player_income[j][0][i][0];
					}
				}
				
				rset = 0;
				for (int j = 0; j < 3; j++)
				{
					rset += p_data.player_income[j][0][apdat_.save_.ints[2]][0];
				}
				py = 163;
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString("年間売上", 29, py);
				g.DrawString("月間売上", 29, py + 16);
				g.DrawString(MyFormBase.YEN("円", maxi), 207, py, 4);
				g.DrawString(MyFormBase.YEN("円", rset), 207, py + 16, 4);
				// 各店舗のオープン状況確認
				for (int i = 0; i < 3; i++)
				{
					// One outlined tab with a colour chip and a store number is drawn for each
					// store that exists, spaced 66 pixels apart.
					if (p_data.now_store[i] != null)
					{
						px = 25 + i * 66;
						py = 201;
						g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(242, 221, 225));
						g.DrawRect(px, py, 58, 15);
						
						xst = 0;
						if (kairo.unity.util.Language.GetLanguageCode() == "en-US")
						{
							if (i == 1)
								xst = 18;
							else if (i == 2)
								xst = 27;
						}
						else
						{
							if (i == 1)
								xst = 37;
							else if (i == 2)
								xst = 46;
						}
						if (kairo.unity.util.Language.GetLanguageCode() == "en-US")
						{
							g.DrawImage(apdat_.resCom_.img[TYPE_GET_NEWMENU], px + 6 - 1, py + 3, xst, 0, 9, 9);
						}
						else
						{
							g.DrawImage(apdat_.resCom_.img[TYPE_GET_NEWMENU], px + 6, py + 3, xst, 0, 9, 9);
						}
						
						g.SetColor(SC_WINDOW_BLACK);
						if (MyFormBase.Jp())
						{
							g.DrawString(MyFormBase.LT("<0>号店", (i + 1)), px + 20, py + 2);
						}
						else
						{
							MyFormBase.PushFontSize(g, 9);
							g.DrawString(MyFormBase.LT("<0>号店", (i + 1)), px + 20 - 2, py + 2 + 1);
							MyFormBase.BackFontSize(g);
						}
					}
				}
				
			}
			else
			{
				data.Store s = p_data.now_store[nowStore_index];
				//共通表示部分
				py = 64;
				
				//店名表示
				g.SetColor(SC_WINDOW_BLACK);
				if (MyFormBase.Jp())
				{
					g.DrawString(MyFormBase.LT("<0>号店 <1>", (nowStore_index + 1) + "\t" + s.name_), 120, py, 2);
				}
				else
				{
					MyFormBase.PushFontSize(g, 10);
					g.DrawString(MyFormBase.LT("<0>号店 <1>", (nowStore_index + 1) + "\t" + s.name_), 120, py + 1, 2);
					MyFormBase.BackFontSize(g);
				}
				cd1 = apdat_.clerkData_[((java.lang.JInteger) (p_data.clerks.ElementAt(p_data.subWin_topClerkId))).IntValue()];
				cd2 = apdat_.clerkData_[((java.lang.JInteger) (p_data.clerks.ElementAt(p_data.subWin_topClerkId + 1))).IntValue()];
				
				g.ClipRect(0, py - 5, 240, 20, true);
				if (MyFormBase.Jp())
				{
					game.HumanManager.Draw_clerk(g, tempDisp_human, 42, py + 26, cd1.id_, 13, 1, cd1.jobInfo_, false, cd1.job_);
					game.HumanManager.Draw_clerk(g, tempDisp_human, 198, py + 26, cd2.id_, 13, 2, cd2.jobInfo_, false, cd2.job_);
				}
				else
				{
					game.HumanManager.Draw_clerk(g, tempDisp_human, 36, py + 26, cd1.id_, 13, 1, cd1.jobInfo_, false, cd1.job_);
					game.HumanManager.Draw_clerk(g, tempDisp_human, 204, py + 26, cd2.id_, 13, 2, cd2.jobInfo_, false, cd2.job_);
				}
				g.PopClip();
				
				p_data.SetStoreIncomeGraph(nowStore_index);
				px = 57;
				py = 136;
				// The same rule as rt in the all-stores branch: a minimum height of 2 applies when
				// the minimum is non-zero.
				int defRate = 0;
				if (p_data.storeIncome_min != 0)
					defRate = 2;
				for (int i = 0; i < 12; i++)
				{
					// 0左 11右
					rx = px + i * 12;
					py = 136;
					rp = game.GameUtil.RateConvert(java.lang.JMath.Abs(p_data.storeIncome[nowStore_index][i]), p_data.storeIncome_min, p_data.storeIncome_max, defRate, 48, true);
					// The height always comes from the absolute value. The sign only chooses the
					// sprite column: x 0 for zero or positive months and x 9 for negative ones.
					if (p_data.storeIncome[nowStore_index][i] >= 0)
					{
						if (rp > 26)
						{
							g.DrawImage(apdat_.resCom_.img[TYPE_GET_NEWMENU], rx, py - 26, 0, 0, 9, 26);
							g.DrawImage(apdat_.resCom_.img[TYPE_GET_NEWMENU], rx, py - 26 - (rp - 26), 0, 0, 9, rp - 26);
						}
						else
						{
							
							g.DrawImage(apdat_.resCom_.img[TYPE_GET_NEWMENU], rx, py - rp, 0, 0, 9, rp);
						}
					}
					else
					{
						if (rp > 26)
						{
							g.DrawImage(apdat_.resCom_.img[TYPE_GET_NEWMENU], rx, py - 26, 9, 0, 9, 26);
							g.DrawImage(apdat_.resCom_.img[TYPE_GET_NEWMENU], rx, py - 26 - (rp - 26), 9, 0, 9, rp - 26);
						}
						else
						{
							
							g.DrawImage(apdat_.resCom_.img[TYPE_GET_NEWMENU], rx, py - rp, 9, 0, 9, rp);
						}
					}
					
				}
				// 年間売上、月間売上を表示
				income_sum = 0;
				for (int i = 0; i < 12; i++)
				{
					// The yearly figure sums this store's twelve entries. The monthly figure below
					// reads only the entry at apdat_.save_.ints[2].
					income_sum += p_data.player_income[nowStore_index][0][i][0];
				}
				py = 163;
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString("年間売上", 29, py);
				g.DrawString("月間売上", 29, py + 16);
				g.DrawString(MyFormBase.YEN("円", income_sum), 207, py, 4);
				g.DrawString(MyFormBase.YEN("円", p_data.player_income[nowStore_index][0][apdat_.save_.ints[2]][0]), 207, py + 16, 4);
				// タッチパネル版では各店舗のオープン状況を表示しない
				// そのかわりに、当店舗に戻るようメッセージを表示
				py = 203;
				g.SetColor(SC_WINDOW_BLUE);
				g.DrawString(MyFormBase.LT("タッチで<0>号店へ移動", (nowStore_index + 1)), 120, py, 2);
			}
			return ;
		}
		
		/// <summary>
		/// select_ 2 shows the monthly report. Any other value shows the yearly one, though the
		/// "年間" label is drawn only for select_ 3. In each row, index 0 is income (blue) and index
		/// 1 is expense (red).
		/// </summary>
		public  void  Draw_storeReport(kairo.unity.ui.Graphics g)
		{
			int py;
			data.ClerkData cd1, cd2;
			int py2;
			int maxi;
			int income_sum = 0;
			
			int py2p = 64;
			g.SetColor(SC_WINDOW_BLACK);
			//全店舗表示
			if (MyFormBase.Jp())
			{
				g.DrawString(MyFormBase.LT("<0> 全店舗", apdat_.save_.strs[0]), 120, py2p, 2);
			}
			else
			{
				MyFormBase.PushFontSize(g, 10);
				g.DrawString(MyFormBase.LT("<0> 全店舗", apdat_.save_.strs[0]), 120, py2p + 1, 2);
				MyFormBase.BackFontSize(g);
			}
			//上位２名の表示
			cd1 = apdat_.clerkData_[((java.lang.JInteger) (p_data.clerks.ElementAt(p_data.subWin_topClerkId))).IntValue()];
			cd2 = apdat_.clerkData_[((java.lang.JInteger) (p_data.clerks.ElementAt(p_data.subWin_topClerkId + 1))).IntValue()];
			
			g.ClipRect(0, py2p - 5, 240, 20, true);
			if (MyFormBase.Jp())
			{
				game.HumanManager.Draw_clerk(g, tempDisp_human, 42, py2p + 26, cd1.id_, 13, 1, cd1.jobInfo_, false, cd1.job_);
				game.HumanManager.Draw_clerk(g, tempDisp_human, 198, py2p + 26, cd2.id_, 13, 2, cd2.jobInfo_, false, cd2.job_);
			}
			else
			{
				game.HumanManager.Draw_clerk(g, tempDisp_human, 36, py2p + 26, cd1.id_, 13, 1, cd1.jobInfo_, false, cd1.job_);
				game.HumanManager.Draw_clerk(g, tempDisp_human, 204, py2p + 26, cd2.id_, 13, 2, cd2.jobInfo_, false, cd2.job_);
			}
			g.PopClip();
			
			//データのラベル文字を表示
			py = 85;
			g.SetColor(SC_WINDOW_BLACK);
			if (MyFormBase.Jp())
			{
				if (select_ == 2)
				{
					g.DrawString("月間", 29, py);
				}
				else if (select_ == 3)
				{
					g.DrawString("年間", 29, py);
				}
				g.SetColor(SC_WINDOW_GRAY);
				g.DrawString("収入", 98, py);
				g.DrawString("支出", 174, py);
			}
			else
			{
				py2 = 1;
				MyFormBase.PushFontSize(g, 10);
				if (select_ == 2)
				{
					g.DrawString("月間", 29, py + py2);
				}
				else if (select_ == 3)
				{
					g.DrawString("年間", 29, py + py2);
				}
				
				g.SetColor(SC_WINDOW_GRAY);
				g.DrawString("収入", 98, py + py2);
				g.DrawString("支出", 174, py + py2);
				MyFormBase.BackFontSize(g);
			}
			// 項目の下線
			py = 101;
			// The last title is the total row. Because it comes last, income_b and expe_a already
			// hold the sums of the five rows above it when it is drawn.
			System.String[] subItemTitle = new System.String[]{"建設費", "店舗", "店員", "投資", "その他", "合計"};
			int income_a = 0, expe_a = 0, income_b = 0;
			// 5つの支出項目、＋最後
			g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(200, 200, 245));
			for (int i = 0; i < subItemTitle.Length; i++)
			{
				g.DrawLine(24, py + i * 16 - 2, 24 + 192, py + i * 16 - 2, 1);
			}
			if (select_ == 2)
			{
				// 月間収支
				MyFormBase.PushFontSize(g, 10);
				// Non-Japanese text is shifted down 1 pixel.
				int fixFix = 0;
				if (En() == true)
					fixFix = 1;
				for (int i = 0; i < subItemTitle.Length; i++)
				{
					if (i == subItemTitle.Length - 1)
					{
						//　ラベル
						g.SetColor(SC_WINDOW_BLUE);
						g.DrawString(subItemTitle[i], 29, py + i * 16 + fixFix);
						//収入支出
						g.SetColor(SC_WINDOW_BLUE);
						g.DrawString(MyFormBase.YEN("万", income_b / 10000), 138, py + i * 16 + fixFix, 4);
						g.SetColor(SC_WINDOW_RED);
						g.DrawString(MyFormBase.YEN("万", expe_a / 10000), 220, py + i * 16 + fixFix, 4);
					}
					else
					{
						// ラベル
						g.SetColor(SC_WINDOW_BLACK);
						g.DrawString(subItemTitle[i], 29, py + i * 16 + fixFix);
						// 参照店舗、対象月数値
						if (i == 1)
						{
							//店舗
							income_sum = 0;
							// The store row adds monthly income and expense from existing stores
							// only. Every other row reads player_report at the same index as its
							// title.
							income_a = 0;
							for (int j = 0; j < p_data.now_store.Length; j++)
							{
								if (p_data.now_store[j] == null)
									continue;
								income_sum += p_data.player_income[j][0][apdat_.save_.ints[2]][0];
								income_a += p_data.player_income[j][0][apdat_.save_.ints[2]][1];
							}
							
							//収入支出
							g.SetColor(SC_WINDOW_BLUE);
							// Amounts are shown in units of ten thousand by integer division. For
							// example, 1,234,567 is shown as 123 and any remainder is dropped.
							g.DrawString(MyFormBase.YEN("万", income_sum / 10000), 138, py + i * 16 + fixFix, 4);
							income_b += income_sum;
							g.SetColor(SC_WINDOW_RED);
							g.DrawString(MyFormBase.YEN("万", income_a / 10000), 220, py + i * 16 + fixFix, 4);
							expe_a += income_a;
						}
						else
						{
							g.SetColor(SC_WINDOW_BLUE);
							g.DrawString(MyFormBase.YEN("万", p_data.player_report[i][0][apdat_.save_.ints[2]][0] / 10000), 138, py + i * 16 + fixFix, 4);
							income_b += p_data.player_report[i][0][apdat_.save_.ints[2]][0];
							g.SetColor(SC_WINDOW_RED);
							g.DrawString(MyFormBase.YEN("万", p_data.player_report[i][0][apdat_.save_.ints[2]][1] / 10000), 220, py + i * 16 + fixFix, 4);
							expe_a += p_data.player_report[i][0][apdat_.save_.ints[2]][1];
						}
					}
				}
				MyFormBase.BackFontSize(g);
				// 来客数
				py = 203;
				g.SetColor(SC_WINDOW_BLUE);
				g.DrawString("来客数", 48, py);
				maxi = 0;
				// The visitor count adds this month's figure for each existing store, out of up to
				// three.
				for (int j = 0; j < 3; j++)
				{
					if (p_data.now_store[j] == null)
						continue;
					maxi += p_data.player_restComeNum[j][apdat_.save_.ints[2]];
				}
				g.DrawString(MyFormBase.LT("<0>人", main.AppData.CommaSeparate(maxi)), 194, py, 4);
				
			}
			else
			{
				// 年間収支
				int fixFix = 0;
				if (En() == true)
					fixFix = 1;
				MyFormBase.PushFontSize(g, 10);
				for (int i = 0; i < subItemTitle.Length; i++)
				{
					if (i == subItemTitle.Length - 1)
					{
						//　ラベル
						g.SetColor(SC_WINDOW_BLUE);
						g.DrawString(subItemTitle[i], 29, py + i * 16 + fixFix);
						//収入支出
						g.SetColor(SC_WINDOW_BLUE);
						g.DrawString(MyFormBase.YEN("万", income_b / 10000), 138, py + i * 16 + fixFix, 4);
						g.SetColor(SC_WINDOW_RED);
						g.DrawString(MyFormBase.YEN("万", expe_a / 10000), 220, py + i * 16 + fixFix, 4);
					}
					else
					{
						income_sum = 0;
						g.SetColor(SC_WINDOW_BLACK);
						g.DrawString(subItemTitle[i], 29, py + i * 16 + fixFix);
						
						// 参照店舗、対象月数値
						if (i == 1)
						{
							//店舗、収入合計
							income_a = 0;
							// In this branch income_a holds the twelve-month income and income_sum
							// the twelve-month expense, both summed over existing stores only.
							income_sum = 0;
							for (int j = 0; j < p_data.now_store.Length; j++)
							{
								if (p_data.now_store[j] == null)
									continue;
								for (int k = 0; k < 12; k++)
								{
									income_a += p_data.player_income[j][0][k][0];
									income_sum += p_data.player_income[j][0][k][1];
								}
							}
							
							//収入支出
							g.SetColor(SC_WINDOW_BLUE);
							g.DrawString(MyFormBase.YEN("万", income_a / 10000), 138, py + i * 16 + fixFix, 4);
							income_b += income_a;
							g.SetColor(SC_WINDOW_RED);
							g.DrawString(MyFormBase.YEN("万", income_sum / 10000), 220, py + i * 16 + fixFix, 4);
							expe_a += income_sum;
						}
						else
						{
							//その他
							g.SetColor(SC_WINDOW_BLUE);
							for (int j = 0; j < 12; j++)
							{
								// Income is summed first and added to income_b. income_sum is then
								// reset and reused for the expense sum.
								income_sum += p_data.player_report[i][0][j][0];
							}
							g.DrawString(MyFormBase.YEN("万", income_sum / 10000), 138, py + i * 16 + fixFix, 4);
							income_b += income_sum;
							income_sum = 0;
							g.SetColor(SC_WINDOW_RED);
							for (int j = 0; j < 12; j++)
							{
								income_sum += p_data.player_report[i][0][j][1];
							}
							g.DrawString(MyFormBase.YEN("万", income_sum / 10000), 220, py + i * 16 + fixFix, 4);
							expe_a += income_sum;
						}
					}
				}
				MyFormBase.BackFontSize(g);
				// 来客数
				income_sum = 0;
				py = 203;
				g.SetColor(SC_WINDOW_BLUE);
				g.DrawString("来客数", 48, py);
				maxi = 0;
				// The yearly visitor count adds all twelve entries for each existing store.
				for (int j = 0; j < 3; j++)
				{
					if (p_data.now_store[j] == null)
						continue;
					for (int i = 0; i < 12; i++)
					{
						maxi += p_data.player_restComeNum[j][i];
					}
				}
				g.DrawString(MyFormBase.LT("<0>人", main.AppData.CommaSeparate(maxi)), 194, py, 4);
			}
			return ;
		}
	}
}
