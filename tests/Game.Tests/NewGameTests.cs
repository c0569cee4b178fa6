// The new-game screen (SubForm 88): the store name comes from the framework keyboard and names the game.
using form;
using kairo.unity.ui;
using main;
using Xunit;

namespace Game.Tests
{
	public class NewGameTests
	{
		private const int DOWN = 1 << 19, SELECT = 1 << 20;

		private static void Key(int bit)
		{
			Canvas.GetInstance().KeyClick(bit);
			GameRun.Frame();
		}

		private static int Type()
		{
			return GameRun.Top() is SubForm s ? s.type_ : -1;
		}

		/// <summary>SELECT on the name row opens the keyboard: a typed name replaces the name, a cancelled
		/// keyboard keeps it, and the game started holds the typed name.</summary>
		[Fact]
		public void TypedStoreNameNamesTheNewGame()
		{
			GameRun.Start();
			AppData ap = AppData.GetInstance();
			FormManager.GetInstance().ChangeCurrentForm(ap.frmTitle_, false);
			GameRun.Frame();
			for (int i = 0; i < 2 && GameRun.Top().ToString() != "TitleForm:1"; i++)
				Key(SELECT);
			Key(SELECT);
			if (Type() == 20)
			{
				Key(DOWN);
				Key(SELECT);
				GameRun.Frame();
			}
			Assert.Equal(SubForm.TYPE_NEWGAME, Type());

			Key(SELECT);
			system.form.KeyboardForm.Input("山田食堂");
			GameRun.Frame();
			Assert.Equal("山田食堂", ap.frmTitle_.newGameName_);
			Key(SELECT);
			Key(DOWN);	// held by the open keyboard: the cursor stays on the name row
			system.form.KeyboardForm.Input(null);
			GameRun.Frame();
			Assert.Equal("山田食堂", ap.frmTitle_.newGameName_);

			Key(DOWN);
			Key(DOWN);
			Key(SELECT);
			Assert.Same(ap.frmGame_, GameRun.Top());
			Assert.Equal("山田食堂", ap.save_.strs[AppData.SAVES_NAME]);
		}
	}
}
