/*
 * Helpers for one shared app object: uploading save data to a server, money bookkeeping, grid
 * neighbour search, length-prefixed byte encoding, outlined and meter drawing, in-game clock
 * checks, and running event scripts. SendSaveData drives a key-polled loop whose stage lives in
 * sendState_, which Draw both reads and can advance; each upload part goes out through Post.
 * UpdatePassiveScript, ExecEvent and CheckAlreadyEvent share the eventNum_ run counters, and
 * ExecEvent hands the event's lines to ExecuteScript. RotatePoint, GetEvenlyDivisionArea and the
 * cached-image DrawOutline return or reuse per-object buffers, so each call overwrites what the
 * previous call produced.
 */
using kairo.unity.ui;
using kairo.unity.form;
using kairo.unity.io;
using kairo.unity.util;
using java.io;
using java.lang;
using java.util;
using System;

namespace main
{
public partial class AppData
{
	/// <summary>
	/// Loops until done or cancelled: stage 0 waits for a key pulse, stage 1 gathers the bytes
	/// chosen by type (0 save slot, 1 two records, 2 both scratchpads), splits them into 51200-byte
	/// parts, posts an info part then every data part, then calls SaveSystem and shows a completion
	/// dialog.
	/// </summary>
	public void SendSaveData(string text, int type)
	{
		// Set before each risky step and logged by the outer catch, so a failure report shows how
		// far the loop got.
		int lineNumber = 0;

		// Every part of one upload carries this header through the info part built below.
		text = "dev=" + platform_ + "\nver" + AppData.APPLI_VERSION + "\n" + text;
		var canvas = Canvas.GetInstance();
		var appData_ = AppData.GetInstance();
		canvas.SetSoftLabel(0, string.Empty);
		canvas.SetSoftLabel(1, string.Empty);
		var calendar = JCalendar.GetInstance();
		calendar.SetTime(new JDate(JSystem.CurrentTimeMillis()));
		// Each field is zero-padded to two digits; JCalendar months count from 0, so a MONTH value
		// of 2 becomes "3" and then "03".
		var year = string.Empty + calendar.Get(JCalendar.YEAR);
		var mon = string.Empty + (calendar.Get(JCalendar.MONTH) + 1);
		if (StringEx.Length(mon) == 1) {
			mon = "0" + mon;
		}
		var day = string.Empty + calendar.Get(JCalendar.DAY_OF_MONTH);
		if (StringEx.Length(day) == 1) {
			day = "0" + day;
		}
		var hour = string.Empty + calendar.Get(JCalendar.HOUR_OF_DAY);
		if (StringEx.Length(hour) == 1) {
			hour = "0" + hour;
		}
		var min = string.Empty + calendar.Get(JCalendar.MINUTE);
		if (StringEx.Length(min) == 1) {
			min = "0" + min;
		}
		var sec = string.Empty + calendar.Get(JCalendar.SECOND);
		if (StringEx.Length(sec) == 1) {
			sec = "0" + sec;
		}
		// One timestamp shared by every part of this upload, so the server can group the parts.
		var date = string.Empty + year + "." + mon + "." + day + "_" + hour + "." + min + "." + sec + string.Empty;
		// Makes sure the RecordStore error text is added to the header only once, even when the
		// loop retries.
		bool post_error = false;
		// Shared with Draw, which reads it to choose the screen and can also move it from 0 to 1.
		this.sendState_ = 0;
		// Clears earlier presses so a key held before entry does not start the upload at once.
		canvas.ClearKeyBuffer();
		byte[] data_ = null;
		while (true) {
			// Key state must be refreshed each pass before CheckKeyPulse can see a new press.
			canvas.DecideKeyState();
			lineNumber = 1;
			try {
				if (this.sendState_ == 0) {
					Draw();
					if (canvas.CheckKeyPulse(1048576)) {
						this.sendState_ = 1;
					}
				} else if (this.sendState_ == 1) {
					Draw();
					if (type == 1)
					{
						text = text + "\nscratchpad";
						byte[] saveData0;
						// The buffer has a fixed size: record 0 is copied to offset 0 and record 1
						// to RSSYS_SIZE_SYSSAME, and bytes neither record covers stay zero. Both
						// records must fit inside 94208 bytes, or Arraycopy throws into the outer
						// retry dialog.
						data_ = new byte[94208];
						saveData0 = null;
						var store = RecordStore.OpenRecordStore(0);
						saveData0 = store.ReadRecord(0);
						JSystem.Arraycopy(saveData0, 0, data_, 0, saveData0.Length);
						saveData0 = store.ReadRecord(1);
						JSystem.Arraycopy(saveData0, 0, data_, RSSYS_SIZE_SYSSAME, saveData0.Length);
						store.CloseRecordStore();
					}
					else if (type == 2)
					{
						text = text + "\nall-scratchpad";
						// Scratchpad 0 comes first and scratchpad 1 follows it directly in one
						// buffer.
						byte[] saveData0 = ScratchPad.ReadByteArray(0, 0, ScratchPad.GetSPSize(0));
						byte[] saveData1 = ScratchPad.ReadByteArray(1, 0, ScratchPad.GetSPSize(1));
						data_ = new byte[saveData0.Length + saveData1.Length];
						JSystem.Arraycopy(saveData0, 0, data_, 0, saveData0.Length);
						JSystem.Arraycopy(saveData1, 0, data_, saveData0.Length, saveData1.Length);
					}
					else if (type == 0)
						{
							try
							{
								var store = RecordStore.OpenRecordStore(0);
								// Slots are stored from record 1 on, so slot 0 is record 1.
								data_ = RecordStore.ReadRecord(0, 1 + currentSaveSlot_);
								store.CloseRecordStore();
							}
							catch (Exception e)
							{
								//エラーは必ずスクラッチパッドから取得
								if (!post_error)
								{
									text = text + "\nRecordStore[" + e.ToString() + "]";
								}
								// If the record store fails, the upload uses scratchpad 0 instead
								// and notes the exception text in the header.
								data_ = ScratchPad.ReadByteArray(0, 0, ScratchPad.GetSPSize(0));
								post_error = true;
							}
						}
					var url = URL + "save.php?" + CGI_COMMON_QUERY + "&pid=" + 43 + "&ver=" + APPLI_VERSION;
					Log.Info("■AppData.java sendSaveData() url = " + url + ", data.length = " + data_.Length);
					lineNumber = 2;
					// The number of parts is the data size divided by 51200, rounded up, plus one
					// for the info part. For 94208 bytes: (94208+51199)/51200 = 2, so there are 3
					// parts: info, 51200 bytes and 43008 bytes.
					byte[][] datas = new byte[((data_.Length + 51200 - 1) / 51200) + 1][];
					string[] files = new string[datas.Length];
					string[] indexs = new string[files.Length];
					// The info part carries save_.strs[0] (empty when no save is loaded) followed
					// by the header text.
					datas[0] = StringEx.GetBytes((this.save_ == null ? "" : this.save_.strs[0]) + "\n" + text);
					files[0] = "info";
					indexs[0] = "0";
					int dataPoint = 0;
					for (int i = 0; i < datas.Length - 1; ++i)
					{
						// Every part but the last gets a full 51200 bytes; the last one takes the
						// remainder.
						int length = data_.Length - dataPoint;
						if (length > 51200)
						{
							length = 51200;
						}
						int next = i + 1;
						datas[next] = new byte[length];
						JSystem.Arraycopy(data_, dataPoint, datas[next], 0, length);
						files[next] = "save";
						// Data parts are numbered from 0. The info part also uses index "0", so
						// the server tells them apart by the file name.
						indexs[next] = JString.ValueOf(i);
						dataPoint += length;
					}
					lineNumber = 3;
					bool canceled = false;
					for (int i = 0; i < datas.Length; ++i)
					{
						Draw();
						try
						{
							// A failed part is retried in place: i-- cancels the loop increment. A
							// dialog result of 8 stops the upload.
							this.Post(url, files[i], indexs[i], date, datas[i]);
						}
						catch (Exception e)
						{
							var dialogPostError = new Dialog(3, "ｴﾗｰ");
							dialogPostError.SetText("エラーが発生しました。リトライしますか？");
							int result = dialogPostError.Show();
							if (result == 8)
							{
								canceled = true;
								break;
							}
							else
							{
								//リトライ
								i--;
							}
						}
					}
					// A cancelled upload skips SaveSystem and the completion dialog.
					if (canceled)
					{
						break;
					}
					lineNumber = 4;
					// Runs only after every part was posted.
					this.SaveSystem();
					lineNumber = 5;
					var dialog = new Dialog(
						0, "完了");
					dialog.SetText(
						"送信を完了しました。<br>ご協力ありがとうございます。<br>今後もカイロパークを宜しくお願い致します。");
					dialog.Show();
					break;
				}
				// Paces the stage-0 wait loop at about 100 ms a pass.
				JThread.Sleep(100);
			} catch (Exception e) {
				Log.Info("error_line = " + lineNumber);
				var dialogIOError = new Dialog(3, "ｴﾗｰ");
				dialogIOError.SetText("エラーが発生しました" + "<br>" + "リトライしますか？");
				int result = dialogIOError.Show();
				if (result == 8)
				{
					break;
				}
				else
				{
					//リトライ
				}
			}
		}
	}

	/// <summary>
	/// Draws a 240x240 dark-blue panel with centred white text for the current stage. In stage 0 it
	/// also checks the same key pulse as SendSaveData, so a press seen here starts the upload too.
	/// </summary>
	private void Draw()
	{
		var canvas = Canvas.GetInstance();
		if (this.sendState_ == 0)
		{
			var g = canvas.BeginPaint();
			var font = g.GetFont();
			g.SetColor(Graphics.GetColorOfRGB(0x00, 0x00, 0x40));
			g.FillRect(0, 0, 240, 240);
			g.SetColor(Graphics.GetColorOfRGB(0xff, 0xff, 0xff));
			var str = "決定キーを押すと送信を開始します。";
			g.DrawString(str, 120 - font.StringWidth(str) / 2, 100);
			canvas.EndPaint();
			if (canvas.CheckKeyPulse(1048576))
			{
				this.sendState_ = 1;
			}
		}
		else if (this.sendState_ == 1)
		{
			var g = canvas.BeginPaint();
			var font = g.GetFont();
			g.SetColor(Graphics.GetColorOfRGB(0x00, 0x00, 0x40));
			g.FillRect(0, 0, 240, 240);
			g.SetColor(Graphics.GetColorOfRGB(0xff, 0xff, 0xff));
			var str = "セーブデータの送信中...";
			g.DrawString(str, 120 - font.StringWidth(str) / 2, 100);
			str = "電源キーを押さないでください。";
			g.DrawString(str, 120 - font.StringWidth(str) / 2, 100 + 16);
			canvas.EndPaint();
		}
	}

	private void Post(string url, string file, string index, string date, byte[] data)
	{
		// The part name, its index and the date in parentheses go into the query; the part bytes
		// are passed as the body.
		Http.Connect(url + "&file=" + file + "&index=" + index + "&date=(" + date + ")", data, true);
	}

	public int DateToTime(int year, int month, int day,
		int time)
	{
		// Converts days to seconds and adds time. For example, DateToDays(0,1,0) = 28, and
		// 28*86400 = 2419200 plus time.
		return DateToDays(year, month, day) * 24 * 60 * 60 + time;
	}

	public int DateToDays(int year, int month, int week)
	{
		// Uses a calendar of 7-day weeks, 4-week months and 12-month years, which is 336 days a
		// year. For example, (1,2,3) gives 336+56+21 = 413.
		return year * 7 * 4 * 12 + month * 7 * 4 + week * 7;
	}

	public void DrawIcon(Graphics g, int x, int y, int icon)
	{
	}

	public long AddMoney(int add, int report_id)
	{
		return this.AddMoney(add, 0, report_id);
	}

	/// <summary>
	/// Changes the money in save_.lngs[0] and records the amount in a ledger. A report_id of -1
	/// adds to the income of store nowStore_index; any other value adds to that report. The ledger
	/// row is save_.ints[2], and slot [0] holds income. The two-argument overload uses store 0.
	/// </summary>
	public long AddMoney(int add, int nowStore_index, int report_id)
	{
		this.save_.lngs[0] = Clamp(this.save_.lngs[0] + add, long.MinValue, long.MaxValue);
		// The high score is updated only while save_.ints[14] is 0. The player's name in
		// save_.strs[0] is kept next to it.
		if (this.save_.ints[14] == 0 && this.save_.lngs[0] > this.GetMoneyHighScore())
		{
			this.sysSave_.strs[1] = this.save_.strs[0];
			this.SetMoneyHighScore(this.save_.lngs[0]);
		}
		if (report_id == -1)
		{
			data.PlayerData.GetInstance().player_income[nowStore_index][0][this.save_.ints[2]][0] += add;
		}
		else
		{
			data.PlayerData.GetInstance().player_report[report_id][0][this.save_.ints[2]][0] += add;
		}
		return this.save_.lngs[0];
	}

	public long SubMoney(int sub, int report_id)
	{
		return this.SubMoney(sub, 0, report_id);
	}

	/// <summary>
	/// Mirrors AddMoney, but writes the amount to ledger slot [1] and never touches the high score.
	/// </summary>
	public long SubMoney(int sub, int nowStore_index, int report_id)
	{
		this.save_.lngs[0] = Clamp(this.save_.lngs[0] - sub, long.MinValue, long.MaxValue);
		if (report_id == -1)
		{
			data.PlayerData.GetInstance().player_income[nowStore_index][0][this.save_.ints[2]][1] += sub;
		}
		else
		{
			data.PlayerData.GetInstance().player_report[report_id][0][this.save_.ints[2]][1] += sub;
		}
		return this.save_.lngs[0];
	}

	/// <summary>
	/// Turns (x,y) by quarter turns: dir 1 maps (2,3) to (-3,2). Any dir other than 0 to 2 is
	/// treated as 3. The returned array is the shared rotatePoint_tmp, so callers must copy it
	/// before the next call.
	/// </summary>
	public int[] RotatePoint(int x, int y, int dir)
	{
		int[] point = this.rotatePoint_tmp;
		if (dir == 0)
		{
			point[0] = x;
			point[1] = y;
		}
		else if (dir == 1)
		{
			point[0] = -y;
			point[1] = x;
		}
		else if (dir == 2)
		{
			point[0] = -x;
			point[1] = -y;
		}
		else
		{
			point[0] = y;
			point[1] = -x;
		}
		return point;
	}

	/// <summary>
	/// Runs, while the game screen is on top, the first event whose start terms all hold and that
	/// has not run yet; events without terms run only when called. One event a frame, so the
	/// forms of one are closed before the next starts.
	/// </summary>
	public void UpdatePassiveScript()
	{
		if (eventData_ == null || !frmGame_.IsTopFormMain())
		{
			return;
		}
		for (int i = 0; i < eventData_.Length; i++)
		{
			var e = eventData_[i];
			// Events with no terms are skipped here. eventNum_, which ExecEvent increments, keeps
			// an event from running twice.
			if (e != null && e.termsScript_.Length > 0 && !CheckAlreadyEvent(i) && CheckTermScript(e.termsScript_))
			{
				ExecEvent(i, null, null);
				return;
			}
		}
	}

	/// <summary>
	/// Walks from the top form down, so popping a form never shifts an index still to be visited.
	/// Only forms with id 4 are cast to SubForm, and only those marked as menus are popped. Always
	/// returns true.
	/// </summary>
	public bool RemoveAllMenuForms()
	{
		var fm = form.FormManager.GetInstance();
		int formsNum = fm.GetFormsNum();
		for (int i = formsNum - 1; i >= 0; i--)
		{
			var formBase = fm.GetForm(i);
			if (formBase.GetId() != 4)
			{
				continue;
			}
			form.SubForm subform = (form.SubForm)formBase;
			if (!subform.IsMenu())
			{
				continue;
			}
			fm.Pop(subform);
		}
		return true;
	}

	public int[] GetNearNeighborNode(int[][][] nodeMap, int x, int y)
	{
		return this.GetNearNeighborNode(nodeMap, x, y, null);
	}

	/// <summary>
	/// Looks at each DIRECT1 offset, skipping cells off the map (the width is taken from row 0). If
	/// a neighbour is the very priority array (same reference), it is returned at once. Otherwise
	/// the neighbour with the lowest cost in [0] wins, and ties keep the first in DIRECT1 order.
	/// Returns null when no neighbour is in bounds or every cost is int.MaxValue.
	/// </summary>
	public int[] GetNearNeighborNode(int[][][] nodeMap, int x, int y, int[] priority)
	{
		int min = int.MaxValue;
		int[] result = null;
		for (int i = 0; i < AppData.DIRECT1.Length; ++i)
		{
			int ax = x + AppData.DIRECT1[i][0];
			int ay = y + AppData.DIRECT1[i][1];
			if (ay < 0 || nodeMap.Length <= ay || ax < 0 || nodeMap[0].Length <= ax)
			{
				continue;
			}
			var dest = nodeMap[ay][ax];
			if (priority != null && dest == priority)
			{
				return priority;
			}
			int cost = dest[0];
			if (cost < min)
			{
				min = cost;
				result = dest;
			}
		}
		return result;
	}

	/// <summary>
	/// Collects the in-bounds neighbours whose cost is below int.MaxValue and sorts them by
	/// ascending cost. The swap uses a strict &lt;, so equal costs keep their DIRECT1 order.
	/// </summary>
	public int[][] GetNeighborNodeList(int[][][] nodeMap, int x, int y)
	{
		var list = new Vector();
		for (int i = 0; i < AppData.DIRECT1.Length; ++i)
		{
			int ax = x + AppData.DIRECT1[i][0];
			int ay = y + AppData.DIRECT1[i][1];
			if (ay < 0 || nodeMap.Length <= ay || ax < 0 || nodeMap[0].Length <= ax)
			{
				continue;
			}
			var dest = nodeMap[ay][ax];
			if (dest[0] < int.MaxValue)
			{
				list.AddElement(dest);
			}
		}
		int[][] result = new int[list.Size()][];
		for (int i = 0; i < list.Size(); i++)
		{
			result[i] = (int[])list.ElementAt(i);
		}
		for (int i = 0; i < result.Length - 1; ++i)
		{
			for (int j = result.Length - 1; j > i; --j)
			{
				int[] t;
				if (result[j][0] < result[j - 1][0])
				{
					t = result[j];
					result[j] = result[j - 1];
					result[j - 1] = t;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Turns "1,2,3" into {1,2,3}. A field that is not a number makes ParseInt throw out of here.
	/// </summary>
	public static int[] GetIntArray(string src)
	{
		string[] split = StringUtil.Split(src, ",");
		int[] result = new int[split.Length];
		for (int i = 0; i < result.Length; i++)
		{
			result[i] = JInteger.ParseInt(split[i]);
		}
		return result;
	}

	/// <summary>
	/// Rows are split by '&amp;' and values by ',': "1,2&amp;3" gives {{1,2},{3}}.
	/// </summary>
	public static int[][] GetInt2Array(string src)
	{
		string[] split = StringUtil.Split(src, "&");
		int[][] result = new int[split.Length][];
		for (int i = 0; i < result.Length; i++)
		{
			result[i] = AppData.GetIntArray(split[i]);
		}
		return result;
	}

	/// <summary>
	/// The format is the count as an int, then one byte for each value, 1 for true and 0 for false.
	/// SbyteArrayToBoolean reads it back.
	/// </summary>
	public byte[] BooleanToByteArray(bool[] bools)
	{
		var boas = new ByteArrayOutputStream();
		StreamUtil.WriteInt(boas, bools.Length);
		for (int i = 0; i < bools.Length; i++)
		{
			StreamUtil.WriteByte(boas, (bools[i]) ? (sbyte)1 : (sbyte)0);
		}
		var result = boas.ToByteArray();
		boas.Close();
		return result;
	}

	public bool[] SbyteArrayToBoolean(byte[] src)
	{
		return this.SbyteArrayToBoolean(src, -1);
	}

	/// <summary>
	/// A size of -1 uses the stored count. Otherwise the result has size entries and reads only as
	/// many as both allow: with 5 stored and size 3, the first 3 are read; with size 8, entries 5
	/// to 7 stay false.
	/// </summary>
	public bool[] SbyteArrayToBoolean(byte[] src, int size)
	{
		var ByteArrayInputStream = new ByteArrayInputStream(src);
		int num = StreamUtil.ReadInt(ByteArrayInputStream);
		if (size == -1)
		{
			size = num;
		}
		var result = new bool[size];
		for (int i = 0; i < num && i < result.Length; i++)
		{
			result[i] = StreamUtil.ReadByte(ByteArrayInputStream) == 1;
		}
		ByteArrayInputStream.Close();
		return result;
	}

	/// <summary>
	/// The format is the count, then each value as an int, in the layout SbyteArrayToInt expects.
	/// </summary>
	public byte[] IntToByteArray(int[] ints)
	{
		var boas = new ByteArrayOutputStream();
		StreamUtil.WriteInt(boas, ints.Length);
		for (int i = 0; i < ints.Length; i++)
		{
			StreamUtil.WriteInt(boas, ints[i]);
		}
		var result = boas.ToByteArray();
		boas.Close();
		return result;
	}

	public int[] SbyteArrayToInt(byte[] src)
	{
		return this.SbyteArrayToInt(src, -1);
	}

	/// <summary>
	/// Uses the same size rule as SbyteArrayToBoolean; entries past the stored count stay 0.
	/// </summary>
	public int[] SbyteArrayToInt(byte[] src, int size)
	{
		var ByteArrayInputStream = new ByteArrayInputStream(src);
		int num = StreamUtil.ReadInt(ByteArrayInputStream);
		if (size == -1)
		{
			size = num;
		}
		var result = new int[size];
		for (int i = 0; i < num && i < result.Length; i++)
		{
			result[i] = StreamUtil.ReadInt(ByteArrayInputStream);
		}
		ByteArrayInputStream.Close();
		return result;
	}

	public int FrameToMilliSecond(int frame)
	{
		// Multiplying before dividing keeps integer truncation to one step.
		return EVA_MAX * frame / 20;
	}

	/// <summary>
	/// Reuses the cached image pair, replacing it only when the sprite's box plus lineWidth on each
	/// side no longer fits, so the cache grows but never shrinks. With lineWidth 2 and a bounding
	/// rect of (-10,-20,10,0), the box is 24x24 and is drawn at (x-12, y-22).
	/// </summary>
	public void DrawOutline(Graphics g, int x, int y, kairo.unity.ui.Seb seb, Image[] images, int frame, int lineWidth, int color)
	{
		int[] area = seb.GetBoundingRect();
		int width = (area[2] - area[0]) + lineWidth * 2;
		int height = (area[3] - area[1]) + lineWidth * 2;
		if (this.imgOutline1_ != null)
		{
			if (this.imgOutline1_.GetWidth() < width || this.imgOutline1_.GetHeight() < height)
			{
				this.graOutline1_.Dispose(false);
				this.graOutline1_ = null;
				this.imgOutline1_.Dispose();
				this.imgOutline1_ = null;
				this.graOutline2_.Dispose(false);
				this.graOutline2_ = null;
				this.imgOutline2_.Dispose();
				this.imgOutline2_ = null;
			}
		}
		if (this.imgOutline1_ == null)
		{
			this.imgOutline1_ = Image.CreateImage(width, height, Image.Format.ARGB444_PACKED, Image.Filter.DEFAULT);
			this.graOutline1_ = this.imgOutline1_.GetGraphics();
			this.imgOutline2_ = Image.CreateImage(width, height, Image.Format.ARGB444_PACKED, Image.Filter.DEFAULT);
			this.graOutline2_ = this.imgOutline2_.GetGraphics();
		}
		this.graOutline1_.SetColor(Graphics.GetColorOfRGB(0xff, 0xff, 0xff));
		// Image 1 is filled white, then the sprite is stamped at the eight offsets around the
		// centre cell; the centre is skipped.
		this.graOutline1_.FillRect(0, 0, this.imgOutline1_.GetWidth(), this.imgOutline1_.GetHeight());
		this.graOutline1_.SetRenderMode(0, 0, 0);
		for (int i = 0; i < 3; i++)
		{
			for (int j = 0; j < 3; j++)
			{
				if (i == 1 && j == 1)
				{
					continue;
				}
				// Subtracting area[0] and area[1] moves the box's top-left corner to the image
				// origin.
				seb.DrawFrame(this.graOutline1_, j * lineWidth - area[0], i * lineWidth - area[1], images, frame);
			}
		}
		this.graOutline1_.SetRenderMode(0, 255, 0);
		// Image 2 is filled with the outline colour, image 1 is laid over it, and the sprite is
		// drawn at the centre offset. The render mode is set back to (0,255,0) after each special
		// pass.
		this.graOutline2_.SetColor(color);
		this.graOutline2_.FillRect(0, 0, this.imgOutline2_.GetWidth(), this.imgOutline2_.GetHeight());
		this.graOutline2_.SetRenderMode(2, 255, 255);
		// Only the width x height region is copied, because the cached image can be larger than
		// this sprite.
		this.graOutline2_.DrawImage(this.imgOutline1_, 0, 0, 0, 0, width, height);
		this.graOutline2_.SetRenderMode(0, 0, 0);
		seb.DrawFrame(this.graOutline2_, lineWidth - area[0], lineWidth - area[1], images, frame);
		this.graOutline2_.SetRenderMode(0, 255, 0);
		// Pixels that end up black in image 2 are left out when it is drawn to g.
		this.imgOutline2_.SetTransparentColor(Graphics.GetColorOfRGB(0x00, 0x00, 0x00));
		this.imgOutline2_.SetTransparentEnabled(true);
		g.DrawImage(this.imgOutline2_, x + area[0] - lineWidth, y + area[1] - lineWidth, 0, 0, width, height);
	}

	/// <summary>
	/// Follows the same steps for a w x h region of img at (u,v), but creates both work images on
	/// each call and disposes them at the end.
	/// </summary>
	public void DrawOutline(Graphics g, int x, int y, Image img, int u, int v, int w, int h, int lineWidth, int color)
	{
		Image rounding1 = Image.CreateImage(w + lineWidth * 2, h + lineWidth * 2, Image.Format.ARGB444_PACKED, Image.Filter.DEFAULT);
		Image rounding2;
		Graphics graphics1 = rounding1.GetGraphics();
		rounding2 = Image.CreateImage(rounding1.GetWidth(), rounding1.GetHeight(), Image.Format.ARGB444_PACKED, Image.Filter.DEFAULT);
		Graphics graphics2 = rounding2.GetGraphics();
		graphics1.SetColor(Graphics.GetColorOfRGB(0xff, 0xff, 0xff));
		graphics1.FillRect(0, 0, rounding1.GetWidth(), rounding1.GetHeight());
		graphics1.SetRenderMode(0, 0, 0);
		for (int i = 0; i < 3; i++)
		{
			for (int j = 0; j < 3; j++)
			{
				if (i == 1 && j == 1)
				{
					continue;
				}
				graphics1.DrawImage(img, j * lineWidth, i * lineWidth, u, v, w, h);
			}
		}
		graphics1.SetRenderMode(0, 255, 0);
		graphics2.SetColor(color);
		graphics2.FillRect(0, 0, rounding2.GetWidth(), rounding2.GetHeight());
		graphics2.SetRenderMode(2, 255, 255);
		graphics2.DrawImage(rounding1, 0, 0);
		graphics2.SetRenderMode(0, 0, 0);
		graphics2.DrawImage(img, lineWidth, lineWidth, u, v, w, h);
		graphics2.SetRenderMode(0, 255, 0);
		rounding2.SetTransparentColor(Graphics.GetColorOfRGB(0x00, 0x00, 0x00));
		rounding2.SetTransparentEnabled(true);
		g.DrawImage(rounding2, x - lineWidth, y - lineWidth);
		graphics1.Dispose(false);
		rounding1.Dispose();
		graphics2.Dispose(false);
		rounding2.Dispose();
	}

	/// <summary>
	/// Checks the half-open range [start,end). When start &gt; end, the range wraps past zero: with
	/// start 22 and end 5, time 23 and time 3 are in range and 5 is not.
	/// </summary>
	public static bool CheckTimeZone(int time, int start, int end)
	{
		if (start > end)
		{
			return start <= time || time < end;
		}
		else
		{
			return start <= time && time < end;
		}
	}

	public void ResourceReDownload()
	{
	}

	public void DrawMeter(Graphics g, int x, int y, int value, int max, int scaleNum, bool reverse, int anchor)
	{
		this.DrawMeter(g, x, y, value, max, scaleNum, reverse, anchor, 12);
	}

	/// <summary>
	/// The meter is scaleNum*2+3 pixels wide. Anchor bit 4 moves x left by the full width and bit 2
	/// by half of it. Each scale step is a 1-pixel column every 2 pixels and stands for
	/// max/scaleNum of the value.
	/// </summary>
	public void DrawMeter(Graphics g, int x, int y, int value, int max, int scaleNum, bool reverse, int anchor, int height)
	{
		y -= 2;
		if ((anchor & 4) != 0)
		{
			x -= scaleNum * 2 + 3;
		}
		else if ((anchor & 2) != 0)
		{
			x -= (scaleNum * 2 + 3) / 2;
		}
		g.SetColor(Graphics.GetColorOfRGB(0x00, 0x00, 0x00));
		g.FillRect(x, y + 2, scaleNum * 2 + 3, height - 4);
		if (height > 8)
		{
			g.SetColor(Graphics.GetColorOfRGB(0x40, 0x40, 0x40));
			g.FillRect(x + 1, y + 3, scaleNum * 2 + 1, height - 6);
		}
		else
		{
			// For short meters the frame is moved up and the height raised by 2, so the bar area
			// (height-8) keeps more pixels.
			y -= 1;
			height += 2;
		}
		int start = 0;
		int end = scaleNum;
		int dir = 1;
		if (reverse)
		{
			start = scaleNum - 1;
			end = -1;
			dir = -1;
		}
		int s = max / scaleNum;
		int n = value;
		// n shrinks by s for each column. For max 100, scaleNum 10, value 35 and height 12, s is
		// 10 and h is 4: three columns are full (the fill is capped at h), the fourth gets 5*4/10
		// = 2 pixels, and the rest stay empty. With reverse set, filling starts from the right.
		for (int i = start; i != end; i += dir)
		{
			int h = height - 8;
			g.SetColor(Graphics.GetColorOfRGB(0x20, 0x20, 0x20));
			g.FillRect(x + 2 + i * 2, y + 4, 1, h);
			int color = ClampMax(n * h / s, h);
			if (color > 0)
			{
				g.SetColor(Graphics.GetColorOfRGB(0x40, 0xff, COLLECT_NOW));
				g.FillRect(x + 2 + i * 2, y + 4 + h - color, 1, color);
			}
			n -= s;
		}
	}

	public int GetAllStock(int itemId)
	{
		int result = 0;
		return result;
	}

	/// <summary>
	/// A null array counts as 0.
	/// </summary>
	public int GetStockTotal(int[] stock)
	{
		if (stock == null)
		{
			return 0;
		}
		int sum = 0;
		for (int i = 0; i < stock.Length; i++)
		{
			sum += stock[i];
		}
		return sum;
	}

	/// <summary>
	/// Returns the index of the first match, or -1 when nothing matches or the array is null.
	/// </summary>
	public static int SearchInteger(int[] array, int key)
	{
		if (array == null)
		{
			return -1;
		}
		for (int i = 0; i < array.Length; i++)
		{
			if (array[i] == key)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// When active, draws a highlight behind the text, widened by margin on each side and by 1
	/// pixel above and below. The caller's colour is put back before the text is drawn.
	/// </summary>
	public void DrawCommand(Graphics g, string str, int x, int y, int anchor, bool active, int margin, bool cursor, FormBase form, int frame)
	{
		var font = g.GetFont();
		int w = font.StringWidth(str);
		int h = font.GetHeight();
		int[] position = Graphics.GetAnchorPosition(x, y, w, h, anchor);
		int color = g.GetColor();
		if (active)
		{
			g.SetColor(Graphics.GetColorOfRGB(0xcd, EVENT_COLLECT15, 0x6f));
			g.FillRect(position[0] - margin, position[1] - 1, w + margin * 2, h + 2);
		}
		g.SetColor(color);
		g.DrawString(str, position[0], position[1]);
		if (cursor)
		{
		}
	}

	/// <summary>
	/// The highlight here has a fixed width w centred on x, whatever the text width; only the text
	/// is placed by anchor.
	/// </summary>
	public void DrawCommand(Graphics g, string str, int x, int y, int w, int anchor, bool active, bool cursor, FormBase form, int frame)
	{
		var font = g.GetFont();
		int h = font.GetHeight();
		int sw = font.StringWidth(str);
		int[] position = Graphics.GetAnchorPosition(x, y, sw, h, anchor);
		int color = g.GetColor();
		if (active)
		{
			g.SetColor(Graphics.GetColorOfRGB(0xcd, EVENT_COLLECT15, 0x6f));
			g.FillRect(x - w / 2, position[1] - 1, w, h + 2);
		}
		g.SetColor(color);
		g.DrawString(str, position[0], position[1]);
		if (cursor)
		{
		}
	}

	/// <summary>
	/// Asks for a collection, yields, then waits 100 ms. An interruption of the sleep is ignored.
	/// </summary>
	public static void Gc()
	{
		JSystem.Gc();
		JThread.Yield();
		try
		{
			JThread.Sleep(100);
		}
		catch (Exception e)
		{
		}
	}

	/// <summary>
	/// Sorts ascending in place with a bubble pass.
	/// </summary>
	public static void Sort(int[] list)
	{
		for (int i = 0; i < list.Length - 1; ++i)
		{
			for (int j = list.Length - 1; j > i; --j)
			{
				if (list[j - 1] > list[j])
				{
					var temp = list[j];
					list[j] = list[j - 1];
					list[j - 1] = temp;
				}
			}
		}
	}

	public int GetTime()
	{
		return GetTime(this.save_.ints[3], this.save_.ints[4]);
	}

	/// <summary>
	/// Returns the seconds into the day. week%4 picks a 6-hour quarter, time/4 adds seconds, and
	/// the sum is shifted 12 hours and wrapped at 24 hours. For week 1 and time 7200:
	/// 21600+1800+43200 = 66600, which is 18:30.
	/// </summary>
	public int GetTime(int week, int time)
	{
		int result = 0;
		result += (week % 4) * 3600 * 6;
		result += (time / 4);
		result = (result + 3600 * 12) % (3600 * 24);
		return result;
	}

	public bool CheckNightTime()
	{
		return this.CheckNightTime(GetTime());
	}

	/// <summary>
	/// Night is any hour below 6 or from 20 on.
	/// </summary>
	public bool CheckNightTime(int time)
	{
		int a = time / 3600;
		return a < 6 || !(20 > a);
	}

	/// <summary>
	/// Sleeping time is any hour below 5 or from 22 on.
	/// </summary>
	public bool CheckSleepingTime(int time)
	{
		int a = time / 3600;
		return a < 5 || !(22 > a);
	}

	/// <summary>
	/// Computes a winding count for a ray from (x,y) toward larger x. Each edge, including the
	/// closing edge reached through i % Length, adds +1 or -1 by its direction when it crosses the
	/// ray's row. Despite their names, y1 and x1 hold x comparisons and y2 and x2 hold y
	/// comparisons. A nonzero total means the point is inside.
	/// </summary>
	internal bool CheckPointInPolygon(int x, int y, int[][] aPoint)
	{
		int nCross = 0;
		int[] p1 = aPoint[0];
		bool y1 = x <= p1[0];
		bool y2 = y <= p1[1];
		for (int i = 1; i < aPoint.Length + 1; i++)
		{
			int[] p2 = aPoint[i % aPoint.Length];
			bool x1 = x <= p2[0];
			bool x2 = y <= p2[1];
			if (y2 != x2)
			{
				if (y1 == x1)
				{
					if (y1)
					{
						nCross += (!y2) ? 1 : -1;
					}
				}
				else
				{
					// Both ends of the edge lie on different sides of y here, so p2[1]-p1[1] is
					// never zero. The crossing's x is rounded by integer division.
					if (x <= p1[0] + (p2[0] - p1[0]) * (y - p1[1]) / (p2[1] - p1[1]))
					{
						nCross += (!y2) ? 1 : -1;
					}
				}
			}
			p1 = p2;
			y1 = x1;
			y2 = x2;
		}
		return (0 != nCross);
	}

	//左と右を受け取り、indexで指定された領域を返す
	public int[] GetEvenlyDivisionArea(int left, int right, int padding, int index, int max)
	{
		int unitWidth = (right - left - padding * (max - 1)) / max;
		this.getEvenlyDivisionArea_tmp_[0] = left + index * (unitWidth + padding);
		this.getEvenlyDivisionArea_tmp_[1] = left + index * (unitWidth + padding) + unitWidth;
		return this.getEvenlyDivisionArea_tmp_;
	}

	/// <summary>
	/// Despite the name, sorts in descending order, because larger values move toward the front.
	/// </summary>
	public void BubbleSort(int[] list)
	{
		for (int i = 0; i < list.Length - 1; ++i)
		{
			for (int j = list.Length - 1; j > i; --j)
			{
				if (list[j] > list[j - 1])
				{
					int temp = list[j];
					list[j] = list[j - 1];
					list[j - 1] = temp;
				}
			}
		}
	}

	/// <summary>
	/// Each x step moves the screen 30 right and 15 down; each y step moves it 30 left and 15 down.
	/// </summary>
	public int GetIsometricX(int xi, int yi)
	{
		return xi * 30 - yi * 30;
	}

	public int GetIsometricY(int xi, int yi)
	{
		return yi * 15 + xi * 15;
	}

	/// <summary>
	/// Builds an array indexed by id_ with length max id_+1. Ids with no entry stay null, and with
	/// duplicate ids the later entry wins. id chooses the element type of the array. An empty list
	/// gives length 1.
	/// </summary>
	public data.BaseData[] AdjustDataList(data.BaseData[] list, int id)
	{
		int length = 0;
		for (int i = 0; i < list.Length; i++)
		{
			if (length < list[i].id_)
			{
				length = list[i].id_;
			}
		}
		length++;
		data.BaseData[] result = null;
		if (id == 0)
		{
			result = new data.ChipModel[length];
		}
		if (id == 1)
		{
			result = new data.EventData[length];
		}
		if (id == 3)
		{
			result = new data.Furniture[length];
		}
		if (id == 4)
		{
			result = new data.FurnitureSet[length];
		}
		for (int i = 0; i < list.Length; ++i)
		{
			result[list[i].id_] = list[i];
		}
		return result;
	}

	/// <summary>
	/// Writes the script count, then for each script its length followed by its ints.
	/// DeserializeScripts reads the same layout back.
	/// </summary>
	public void SerializeScripts(OutputStream os, Vector scripts)
	{
		StreamUtil.WriteInt(os, scripts.Size());
		for (int i = 0; i < scripts.Size(); ++i)
		{
			int[] p = (int[])scripts.ElementAt(i);
			StreamUtil.WriteInt(os, p.Length);
			for (int j = 0; j < p.Length; j++)
			{
				StreamUtil.WriteInt(os, p[j]);
			}
		}
	}

	public Vector DeserializeScripts(InputStream stream)
	{
		Vector scripts = new Vector();
		int n = StreamUtil.ReadInt(stream);
		for (int i = 0; i < n; i++)
		{
			int[] war = new int[StreamUtil.ReadInt(stream)];
			for (int j = 0; j < war.Length; j++)
			{
				war[j] = StreamUtil.ReadInt(stream);
			}
			scripts.AddElement(war);
		}
		return scripts;
	}

	public form.SubForm ExecEvent(int id, string args, int[] argi)
	{
		if (id < 0 || this.eventData_.Length <= id || this.eventData_[id] == null)
		{
			return null;
		}
		if (args == null)
		{
			args = this.save_.strs[0];
		}
		var e = this.eventData_[id];
		this.eventNum_[id] = ClampMax(this.eventNum_[id] + 1, int.MaxValue);
		if (kairo.common.cfg.Config.PRINT)
		{
			if (e.execsScript_ == null || e.execsScript_.Length == 0)
			{
				Log.Info("ID[" + id + "] のイベントは存在しません");
			}
		}
		return this.ExecuteScript(e.execsScript_, true, args, argi, 0);
	}

	/// <summary>
	/// An out-of-range id counts as not yet run.
	/// </summary>
	public bool CheckAlreadyEvent(int id)
	{
		if (id < 0 || eventData_.Length <= id)
		{
			return false;
		}
		return eventNum_[id] > 0;
	}

	public form.SubForm ExecuteScript(int[][] script, bool popup, string args, int[] argi, int line)
	{
		return this.ExecuteScript(script, popup, args, argi, line, -1);
	}

	/// <summary>
	/// Runs the lines in order from line. A line with opcode 5 queues a DelayEvent that resumes at
	/// the next line, with lines[1] and an optional hour from lines[2], and stops here. Each other
	/// line goes to the per-line ExecuteScript, and its form takes talkCharaIndex when none is set.
	/// The form from the last line run is returned, even when it is null.
	/// </summary>
	public form.SubForm ExecuteScript(int[][] script, bool popup, string args, int[] argi, int line, int talkCharaIndex)
	{
		if (script == null)
		{
			return null;
		}
		form.SubForm sender = null;
		game.DelayEvent delay = null;
		for (int i = line; i < script.Length; i++)
		{
			int[] lines = script[i];
			int id = lines[0];
			switch (id)
			{
				case 5:
					delay = new game.DelayEvent(this.GetDelayId(script), i + 1, lines[1], -1,
						this.save_.ints[9], args, argi);
					if (2 < lines.Length)
					{
						delay.hour_ = lines[2];
					}
					this.delayEvents_.AddElement(delay);
					return sender;
				default:
					var subform = this.ExecuteScript(lines, popup, args, argi, script);
					if (talkCharaIndex != -1 && null != subform && subform.humanCharaIndex_ == -1)
					{
						subform.humanCharaIndex_ = talkCharaIndex;
					}
					sender = subform;
					break;
			}
		}
		return sender;
	}
}
}
