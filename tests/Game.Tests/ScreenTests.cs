// Screens drawn by the SubForm draw dispatch, opened from the game's menus.
using data;
using form;
using kairo.unity.ui;
using Xunit;

namespace Game.Tests
{
	public class ScreenTests
	{
		private static SubForm Top { get { return GameRun.Top() as SubForm; } }

		/// <summary>Holds a key for one frame, then runs another; talks and news on top are answered first.</summary>
		private static void Press(int key)
		{
			while (Top != null && (Top.type_ == SubForm.TYPE_TALK || Top.type_ == SubForm.TYPE_NEWS || Top.type_ == SubForm.TYPE_EVENT))
			{
				Canvas.GetInstance().KeyClick(1 << 20);
				GameRun.Frame();
				GameRun.Frame();
			}
			Canvas.GetInstance().KeyClick(key);
			GameRun.Frame();
			GameRun.Frame();
		}

		private static void Soft(string label)
		{
			int i = 0;
			while (Canvas.GetInstance().GetSoftLabel(i) != label)
				i++;
			Press(1 << (21 + i));
		}

		[Fact]
		public void AreaInfoAndGuestTypesShowTheirStoresAndGuests()
		{
			const int DOWN = 1 << 19, SELECT = 1 << 20;
			GameRun.NewGame();
			main.AppData ap = main.AppData.GetInstance();
			Press(0);
			while (Top != null)
				FormManager.GetInstance().Pop();
			Soft("ﾒﾆｭｰ");
			for (int i = MainMenuRows(ap); i > 0; i--)
				Press(DOWN);
			Press(SELECT);                    // 情報を見る
			Press(DOWN);
			Press(SELECT);                    // 周辺地域
			Press(0);
			Assert.Equal(SubForm.TYPE_AREA_INFO_FROM_M, Top.type_);
			Store store = ap.store_[PlayerData.GetInstance().now_store[0].id_];
			Assert.Contains(store.name_, Graphics.FrameStrings);
			Assert.Contains(MyFormBase.LT("<0>位/<1>店舗中", store.storeNumGame_older_ + "\t" + store.storeNumGame_[0]), Graphics.FrameStrings);

			Soft("戻る");
			for (int i = 0; i < 3; i++)
				Press(DOWN);
			Press(SELECT);                    // 客層一覧
			Press(0);
			Assert.Equal(SubForm.TYPE_GUEST_INFOALL, Top.type_);
			Assert.Contains("<co=462616>" + ap.generation_[0].name_ + "</co>", Graphics.FrameStrings);
			Assert.Contains(ap.guest_[8 * ap.generation_[0].id_].name_, Graphics.FrameStrings);
		}

		/// <summary>Rows above 情報を見る in the main menu (食材 joins them after event 125).</summary>
		private static int MainMenuRows(main.AppData ap)
		{
			return ap.CheckAlreadyEvent(125) ? 4 : 3;
		}
	}
}
