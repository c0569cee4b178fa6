/*
 * Holds one delayed event request and writes or reads it as five ints, a string, then a count
 * followed by that many ints. Serialize and Deserialize must keep the same field order, because
 * the stream carries no tags or field names.
 */
using kairo.unity.util;
using java.io;

namespace game {

	//============================================================
	// <T>延期イベント。</T>
	//============================================================

	public class DelayEvent {
		public int delayId_;	// IDココを参照してEventFlagの番号を取得して書く⇒ココから15分後に呼び出して展開ヽ(；´Д｀)ﾉ

		public int line_;	// 呼び出す行
		public int wait_;	// 何秒後に呼び出すか
		public int hour_;	// 何時に呼び出すか
		public int rideChara_;	// 乗せる人物
		public string args_;	// 引数に使用する文字列。現在の仕様として、カンマ区切りで渡すことができる。1行分渡せて、100文字くらいじゃないかので足りない場合はエディタを作成するなりグローバル変数を使用するなりで対応してくだされ。
		public int[] argi_;		//int型引数

		public DelayEvent()
		{
			// The default constructor marks id, hour and character as -1 and leaves argi_ null;
			// Serialize writes a null argi_ as a count of zero.
			this.delayId_ = -1;
			this.line_ = 0;
			this.wait_ = 0;
			this.hour_ = -1;
			this.rideChara_ = -1;
			this.args_ = string.Empty;
		}

		public DelayEvent(int delayId, int line, int wait, int hour, int rideChara, string args, int[] argi)
		{
			this.delayId_ = delayId;
			this.line_ = line;
			this.wait_ = wait;
			this.hour_ = hour;
			this.rideChara_ = rideChara;
			this.args_ = args;
			this.argi_ = null;
			if (argi != null)
			{
				// Copies the caller's array, so later changes to it do not reach this event; a
				// null input leaves argi_ null.
				this.argi_ = new int[argi.Length];
				java.lang.JSystem.Arraycopy(argi, 0, this.argi_, 0, this.argi_.Length);
			}
		}

		public void Serialize(OutputStream os)
		{
			StreamUtil.WriteInt(os, this.delayId_);
			StreamUtil.WriteInt(os, this.line_);
			StreamUtil.WriteInt(os, this.wait_);
			StreamUtil.WriteInt(os, this.hour_);
			StreamUtil.WriteInt(os, this.rideChara_);
			// A null args_ is written as an empty string, so the reader always finds a string at
			// this position.
			StreamUtil.WriteString(os, (this.args_ != null) ? this.args_ : string.Empty);
			if (this.argi_ == null)
			{
				StreamUtil.WriteInt(os, 0);
			}
			else
			{
				StreamUtil.WriteInt(os, this.argi_.Length);
				for (int i = 0; i < this.argi_.Length; i++)
				{
					StreamUtil.WriteInt(os, this.argi_[i]);
				}
			}
		}

		public void Deserialize(InputStream stream)
		{
			this.delayId_ = StreamUtil.ReadInt(stream);
			this.line_ = StreamUtil.ReadInt(stream);
			this.wait_ = StreamUtil.ReadInt(stream);
			this.hour_ = StreamUtil.ReadInt(stream);
			this.rideChara_ = StreamUtil.ReadInt(stream);
			this.args_ = StreamUtil.ReadString(stream);
			// The count written by Serialize sizes the array; a count of zero gives an empty array
			// rather than null, so an event saved with a null argi_ comes back with an empty one.
			this.argi_ = new int[StreamUtil.ReadInt(stream)];
			for (int i = 0; i < this.argi_.Length; i++)
			{
				this.argi_[i] = StreamUtil.ReadInt(stream);
			}
		}
	}
}
