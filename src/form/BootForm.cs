/*
 * Runs the boot sequence as a form. Init prepares save data, the loading-screen resources and an
 * offscreen image, then starts a worker thread. That thread's Run moves state_ through boot,
 * optional server registration, and table and resource loading before it sets the finish state.
 * Update runs each frame on the form loop and reads the shared state_ to show an error dialog,
 * start a version update or hand over to the title form; it also drives the SDK login flags in
 * GameDefines. Draw paints the offscreen background and a progress box fed by loadCnt_ and
 * loadMax_, which Load and Download advance. After a successful Run, a second thread fetches site
 * info into GameDefines.
 */
using System;
using System.Threading;
using Assets.MonkeyScript;
using data;
using java.io;
using java.lang;
using java.util;
using kairo.unity.io;
using kairo.unity.ui;
using main;
using UnityEngine;

namespace form
{
  /// <summary>
  /// Implements JRunnable so that the JThread created in Init calls Run on a worker thread while
  /// Update and Draw keep running on the form loop.
  /// </summary>
  public class BootForm : MyFormBase, JRunnable
  {
    private const int WAIT = 4;
    /// <summary>
    /// Index into resLoad_.seb for the loading animation; Update advances this entry each frame and
    /// LoadBox draws its frames.
    /// </summary>
    private const int RESLOAD_SEB_LOAD = 0;
    /// <summary>
    /// State codes held in state_. ChangeState calls and the checks in Update and Run also use the
    /// bare numbers 0 to 5 for these same states.
    /// </summary>
    private const int STATE_BOOT = 0;
    private const int STATE_LOAD = 1;
    private const int STATE_REGIST = 2;
    private const int STATE_ERROR = 3;
    private const int STATE_FINISH = 4;
    private const int STATE_VERSIONUP = 5;
    /// <summary>
    /// One soft-label pair per state, indexed by state code in ChangeState, so the table needs a
    /// row for each of the six states. Each row's two values index main.AppData.softLabels_.
    /// </summary>
    private static readonly int[][] softLabels_ = new int[][]
    {
      new int[2],
      new int[2],
      new int[2],
      new int[2],
      new int[2],
      new int[2]
    };
    /// <summary>
    /// Static flag that DynamicRender sets after it first paints the offscreen; Draw returns early
    /// until it is true.
    /// </summary>
    public static bool isStartOffscreenDraw = false;
    private int frame_;
    private int loop_;
    private int bowWait_;
    private int loadMax_;
    private int loadCnt_;
    private int frame_wait;
    /// <summary>
    /// frame_main counts Update calls and holds Draw back for the first two frames; frame_wait
    /// cycles 0 to 15 and is reset by ChangeState.
    /// </summary>
    private int frame_main;
    /// <summary>
    /// Raw reply from CgiRegist. Its second newline-separated line is read as a version number.
    /// Null means either no registration ran or the reply could not be parsed.
    /// </summary>
    private byte[] regist_;
    private SubForm dialog_;
    private string error_;
    private kairo.unity.graphics.Offscreen offscreen_;
    /// <summary>
    /// Worker thread running Run; Run clears it in its finally block on every exit.
    /// </summary>
    private JThread th_;
    /// <summary>
    /// Exception kept for the error state, so Update can pass it to SpForm.
    /// </summary>
    private Exception e_;
    private kairo.unity.ui.ResourceManager resLoad_;
    /// <summary>
    /// Written by the worker thread through ChangeState and read every frame by Update and Draw.
    /// </summary>
    private int state_;
    private Vector<string[]> loadElapsedTimeStrs_;

    public BootForm()
      : base(0)
    {
    }

    public override string ToString()
    {
      return "BootForm:" + this.state_;
    }

    public override bool Init()
    {
      base.Init();
      // When LoadSystem returns false, first-run setup goes through InitApp, which creates the
      // record store and saves default system data before RestorationData reads it.
      if (!this.apdat_.LoadSystem())
        this.InitApp();
      this.apdat_.RestorationData();
      this.canvas_.SetKeyRepeatInterval(10);
      this.canvas_.SetKeyDoubleInterval(4);
      // load.dat holds the images and animation used by LoadBox and draw_back, so it is loaded
      // before the offscreen's render callback can need it.
      this.resLoad_ = new kairo.unity.ui.ResourceManager((string) null, (string) null, (string) null, (string) null, (string) null, (string) null, (string) null);
      this.resLoad_.Load(Storage.Read(3, false, "load.dat"), 3);
      kairo.unity.ui.Graphics.SetAutoTextLayout(true);
      // The offscreen is created on the UI thread. DynamicRender paints its content and
      // GetLayoutMethod gives its size and format.
      IApplication.GetCurrentApp().RunOnUiThread((ThreadStart) (() => this.offscreen_ = kairo.unity.graphics.Offscreen.CreateOffscreen(new kairo.unity.graphics.Offscreen.RenderMethod(this.DynamicRender), (kairo.unity.graphics.Offscreen.RenderMethod) null, new kairo.unity.graphics.Offscreen.GetLayoutMethod(this.GetLayoutMethod), 0)), true);
      // The state is set to STATE_BOOT before the worker starts, because Run takes its boot branch
      // only when state_ is 0.
      this.ChangeState(0);
      this.error_ = null;
      this.regist_ = (byte[]) null;
      this.th_ = new JThread(this);
      this.th_.Start();
      this.app_.ResetOrientation();
      this.loadElapsedTimeStrs_ = new Vector<string[]>();
      return true;
    }

    public override bool Update()
    {
      base.Update();
      // resLoad_ is null after Finish, so the animation advances only while the resources exist.
      if (this.resLoad_ != null)
        this.resLoad_.seb[BootForm.RESLOAD_SEB_LOAD].Frame();
      // Each pulse of key 2 flips the global debug display.
      if (this.canvas_.CheckKeyPulse(2))
        kairo.common.cfg.Config.SHOW_DEBUG = !kairo.common.cfg.Config.SHOW_DEBUG;
      // frame_wait runs 0 to 15 and wraps back to 0. For frame_main, a value of int.MaxValue - 1
      // plus one gives int.MaxValue, which modulo int.MaxValue is 0, so the counter wraps without
      // overflowing.
      this.frame_wait = (this.frame_wait + 1) % 16;
      this.frame_main = (this.frame_main + 1) % int.MaxValue;
      // While startup login is pending, the first branch asks for the SDK login once the SDK has
      // reported in. The second stops waiting at once when SDK login is off. Otherwise the warning
      // repeats each frame until one of these flags changes.
      if (GameDefines.useMScript && GameDefines.waitLoadingLogin && GameDefines.ifUseSdkLoginOnStart)
      {
        UnityEngine.Debug.LogWarning("waitLoadingLogin ");
        if (GameDefines.sdkHasTellUseMScript)
        {
          UnityEngine.Debug.LogWarning("sdkHasTellUseMScript ");
          if (!GameDefines.hasAsksdkLogin)
          {
            UnityEngine.Debug.LogWarning("hasAsksdkLogin ");
            Debug.LogWarning("执行SDK登录----WB");
            // Setting hasAsksdkLogin and clearing waitLoadingLogin before the Login call makes
            // this branch run only once.
            GameDefines.hasAsksdkLogin = true;
            GameDefines.waitLoadingLogin = false;
            GameDefines.GoodsId = "offline_ad_off_case0";
            TalkingDataGA.Login();
          }
        }
        else if (!ThirdPartyPlatform.useSDKLogin)
        {
          UnityEngine.Debug.LogWarning("useSDKLogin ");
          GameDefines.hasAsksdkLogin = true;
          GameDefines.waitLoadingLogin = false;
        }
        else
          UnityEngine.Debug.LogWarning("useSDKLogin else");
      }
      else if (GameDefines.hasAsksdkLogin && GameDefines.loginFinish)
      {
        GameDefines.hasAsksdkLogin = false;
        MonkeyGameLog.SendPlayerPlayData("login");
      }
      // When resCom_ exists, error handling spans frames. The first frame builds a SubForm dialog
      // from error_ and pushes it. Later frames find dialog_ set and remove all forms.
      if (this.state_ == BootForm.STATE_ERROR)
      {
        if (this.dialog_ != null)
        {
          this.formMan_.RemoveAllForms();
          // If keypad bit 2048 is held at this point, SpForm is pushed with the saved exception.
          if ((this.canvas_.GetKeypadState() & 2048) != 0)
            this.formMan_.Push(new SpForm(this.e_));
          return true;
        }
        // SubForm dialogs are only used once resCom_ exists. When loading failed before that, the
        // platform Dialog below shows the message instead.
        if (this.apdat_.resCom_ != null)
        {
          this.dialog_ = SubForm.MakeDialog(this.error_);
          return this.formMan_.Push(this.dialog_);
        }
        string title = "ｴﾗｰ";
        // English builds take the title from resourceString[7].
        if (MyFormBase.En())
          title = main.AppData.resourceString[7];
        Dialog dialog = new Dialog(Dialog.DIALOG_INFO, title);
        dialog.SetText(this.error_);
        dialog.Show();
        this.formMan_.RemoveAllForms();
        if ((this.canvas_.GetKeypadState() & 2048) != 0)
          this.formMan_.Push(new SpForm(this.e_));
        return true;
      }
      // State 5 (STATE_VERSIONUP) is entered from the finish branch below. The next frame opens
      // the version-up URL and clears the form stack.
      if (this.state_ == 5)
      {
        kairo.unity.ui.Canvas.VersionUp(kairo.common.cfg.Config.URL_VERSIONUP);
        return this.formMan_.RemoveAllForms();
      }
      // State 4 (STATE_FINISH): with no registration reply, the title form takes over. With a
      // reply whose second line is above APPLI_VERSION, the version-up path runs instead; for
      // example, reply "x\n105" against version 104.
      if (this.state_ == 4)
      {
        if (this.regist_ == null)
          this.formMan_.ChangeCurrentForm((kairo.unity.form.FormBase) this.apdat_.frmTitle_, false);
        else if (JInteger.ParseInt(kairo.unity.util.StringUtil.Split(JString.New(this.regist_), "\n")[1]) > main.AppData.APPLI_VERSION)
        {
          // System save int 5 is set to 1. On the next boot Run decrements it to 0, so
          // registration runs again when it is enabled.
          this.apdat_.sysSave_.ints[5] = 1;
          this.apdat_.SaveSystem();
          this.formMan_.Push((kairo.unity.form.FormBase) SubForm.MakeDialog("ｱﾌﾟﾘのﾊﾞｰｼﾞｮﾝｱｯﾌﾟを行います"));
          this.ChangeState(5);
        }
        else
          this.formMan_.ChangeCurrentForm((kairo.unity.form.FormBase) this.apdat_.frmTitle_, false);
      }
      // Normal frames sleep 50 ms. The error and version-up branches return before reaching this.
      JThread.Sleep(50L);
      return true;
    }

    public void SmartBeginPaint(kairo.unity.ui.Graphics g)
    {
      // Fills the whole game area with a solid color and stretches the top-left 240x240 region of
      // the offscreen image over it. The origin then moves so that 240x240 layout coordinates are
      // centered; for a 480x320 game it becomes (120, 40).
      g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(70, 28, 142));
      g.FillRect(0.0f, 0.0f, (float) this.view_.GetGameWidth(), (float) this.view_.GetGameHeight());
      g.DrawScaledImage(this.offscreen_.Image, 0.0f, 0.0f, (float) this.view_.GetGameWidth(), (float) this.view_.GetGameHeight(), 0, 0, 240, 240);
      g.SetOrigin((this.view_.GetGameWidth() - 240) / 2, (this.view_.GetGameHeight() - 240) / 2);
    }

    public override void Draw(kairo.unity.ui.Graphics g)
    {
      // Nothing is drawn until the offscreen image exists, DynamicRender has painted it once, and
      // Update has run at least twice.
      if (this.offscreen_.Image == null || !BootForm.isStartOffscreenDraw || this.frame_main < 2)
        return;
      base.Draw(g);
      this.SmartBeginPaint(g);
      switch (this.state_)
      {
        case BootForm.STATE_BOOT:
          break;
        case BootForm.STATE_LOAD:
          // While bowWait_ is 0, one dot is added for each step of 4 in frame_ past 4. For
          // example, frame_ 13 adds three dots, at index 4, 8 and 12.
          string bootText = MyFormBase.LT("ｱﾌﾟﾘ起動中");
          for (int index = 4; index < this.frame_ && this.bowWait_ == 0; index += 4)
            bootText += ".";
          this.LoadBox(g, bootText, this.loadCnt_, this.loadMax_);
          break;
        case BootForm.STATE_REGIST:
          string authText = string.Empty;
          // Japanese builds use the localized text; other builds take resourceString[6].
          if (MyFormBase.Jp())
            authText = MyFormBase.LT("認証中");
          else
            authText = main.AppData.resourceString[6];
          for (int index = 4; index < this.frame_ && this.bowWait_ == 0; index += 4)
            authText += ".";
          // Registration has no known total, so num 0 hides the progress bar.
          this.LoadBox(g, authText, 0, 0);
          break;
      }
      // Undoes the origin shift from SmartBeginPaint so later drawing uses screen coordinates.
      g.SetOrigin(0, 0);
      if (kairo.common.cfg.Config.DEBUG_CMD)
        this.DrawLoadTime(g);
    }

    public override bool Resume()
    {
      base.Resume();
      return true;
    }

    public override bool Finish()
    {
      base.Finish();
      // Both resources are disposed and nulled here; Update checks resLoad_ for null afterwards.
      if (this.resLoad_ != null)
        this.resLoad_.Dispose();
      this.resLoad_ = null;
      // The check compares as UnityEngine.Object, so Unity's equality operator decides, and it
      // treats a destroyed object as null.
      if ((UnityEngine.Object) this.offscreen_ != (UnityEngine.Object) null)
        this.offscreen_.Dispose();
      this.offscreen_ = null;
      return true;
    }

    public void LoadBox(kairo.unity.ui.Graphics g, string str, int cnt, int num)
    {
      // Skipped when the offscreen has no image, or when it already has content and the form is
      // not active.
      if (this.offscreen_.Image == null || !this.offscreen_.IsEmpty && !this.Active())
        return;
      // All coordinates here are in the centered 240x240 space set by SmartBeginPaint.
      g.DrawImage(this.resLoad_.img[0], 43f, 94f);
      this.resLoad_.seb[BootForm.RESLOAD_SEB_LOAD].DrawFrame(g, 97f, 223f, this.resLoad_.img, 2, -1);
      int y = 142;
      this.resLoad_.seb[BootForm.RESLOAD_SEB_LOAD].DrawFrame(g, 56f, (float) y, this.resLoad_.img, 0, -1);
      this.resLoad_.seb[BootForm.RESLOAD_SEB_LOAD].DrawFrame(g, 73f, (float) y, this.resLoad_.img, 1, -1);
      this.resLoad_.seb[BootForm.RESLOAD_SEB_LOAD].DrawFrame(g, 166f, (float) y, this.resLoad_.img, 3, -1);
      this.resLoad_.seb[BootForm.RESLOAD_SEB_LOAD].DrawFrame(g, 183f, (float) y, this.resLoad_.img, 4, -1);
      // A num of 0 skips the bar, which also avoids dividing by zero. Bar length is cnt * 60 / num
      // pixels in integer math; for example, cnt 15 of num 30 gives 30 pixels. A dark 4-pixel
      // rectangle is drawn one row down first, then four lighter 1-pixel rows over it.
      if (num > 0)
      {
        int barX = 85;
        int barY = 129;
        int width = 60;
        g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(64, 40, 50));
        g.FillRect((float) barX, (float) (barY + 1), (float) (cnt * width / num), 4f);
        g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(byte.MaxValue, 168, 35));
        g.FillRect((float) barX, (float) barY, (float) (cnt * width / num), 1f);
        g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(byte.MaxValue, 194, 72));
        g.FillRect((float) barX, (float) (barY + 1), (float) (cnt * width / num), 1f);
        g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(byte.MaxValue, 225, 128));
        g.FillRect((float) barX, (float) (barY + 2), (float) (cnt * width / num), 1f);
        g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(byte.MaxValue, 248, 46));
        g.FillRect((float) barX, (float) (barY + 3), (float) (cnt * width / num), 1f);
      }
      int textX = 83;
      int textY = 80;
      // The string is drawn twice: light at (88, 80), then dark at (87, 79). Because the dark copy
      // is drawn last, it sits on top, offset one pixel up and left.
      g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(235, 195, 135));
      g.DrawString(str, (float) (textX + 5), (float) textY);
      g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(15, 15, 15));
      g.DrawString(str, (float) (textX + 4), (float) (textY - 1));
    }

    private void ChangeState(int state)
    {
      // state must be 0 to 5 to index softLabels_. Resetting frame_wait starts each state's cycle
      // at 0. This is called from both the worker thread and Update.
      int[] softLabel = BootForm.softLabels_[state];
      this.SetSoftLabel(main.AppData.softLabels_[softLabel[0]], main.AppData.softLabels_[softLabel[1]], (string) null, (string) null);
      this.state_ = state;
      this.frame_wait = 0;
    }

    private void InitApp()
    {
      RecordStore.CreateRecordStore();
      Assets.Scripts.data.MonkeyForBanhao.IsCreateRecordStoreOK = true;
      RecordStore recordStore = null;
      // The finally closes the store even if AddRecord throws; the exception still propagates out
      // through Init.
      try
      {
        recordStore = RecordStore.OpenRecordStore(main.AppData.RS_SYSTEM);
        // Four AddRecord(90112) calls create the system store's records before the defaults are
        // written.
        recordStore.AddRecord(90112);
        recordStore.AddRecord(90112);
        recordStore.AddRecord(90112);
        recordStore.AddRecord(90112);
      }
      finally
      {
        if (recordStore != null)
          recordStore.CloseRecordStore();
      }
      // InitSystemSaveData fills sysSave_ with defaults, and SaveSystem then writes them out.
      this.apdat_.InitSystemSaveData();
      this.apdat_.SaveSystem();
    }

    public void Run()
    {
      // Resets the progress counters so Draw shows no bar until Load sets loadMax_.
      this.loadMax_ = 0;
      this.loadCnt_ = 0;
      try
      {
        // The three state checks are separate ifs, so one call to Run falls through boot,
        // registration and load in order as each step changes state_.
        if (this.state_ == 0)
        {
          JSystem.Gc();
          try
          {
            // The stored version is only ever raised to APPLI_VERSION, never lowered.
            if (this.apdat_.sysSave_.ints[0] < main.AppData.APPLI_VERSION)
            {
              this.apdat_.sysSave_.ints[0] = main.AppData.APPLI_VERSION;
              this.apdat_.SaveSystem();
            }
            // System save int 5 counts boots down to the next registration. After a registration
            // sets it to 30, the 30th following boot brings it to 0 and, with REGIST_ENABLE,
            // registers again. A trial version always goes straight to loading.
            --this.apdat_.sysSave_.ints[5];
            this.apdat_.SaveSystem();
            if (kairo.common.cfg.Config.TRIAL_VERSION)
              this.ChangeState(1);
            else if (this.apdat_.sysSave_.ints[5] <= 0 && kairo.common.cfg.Config.REGIST_ENABLE)
            {
              this.ChangeState(2);
            }
            else
            {
              this.ChangeState(1);
            }
          }
          catch (Exception ex)
          {
            // Each failing step records the exception and a message, switches to STATE_ERROR and
            // returns. The finally still clears th_, but the site-info thread at the end is not
            // started.
            if (kairo.common.cfg.Config.PRINT)
              kairo.unity.util.Log.Info(ex);
            this.e_ = ex;
            this.error_ = "読み込みに失敗しました。";
            this.ChangeState(3);
            return;
          }
        }
        if (this.state_ == 2)
        {
          try
          {
            // On success the countdown resets to 30 and the state moves on to loading in this same
            // call.
            this.regist_ = this.apdat_.CgiRegist("-1", "0");
            this.apdat_.sysSave_.ints[5] = 30;
            this.apdat_.SaveSystem();
            this.ChangeState(1);
          }
          catch (Exception ex)
          {
            if (kairo.common.cfg.Config.PRINT)
              kairo.unity.util.Log.Info(ex);
            this.e_ = ex;
            // The error text comes from GetHttpErrorText rather than a fixed message.
            this.error_ = this.apdat_.GetHttpErrorText();
            this.ChangeState(3);
            return;
          }
        }
        if (this.state_ == BootForm.STATE_LOAD)
        {
          try
          {
            // System data is saved only after every table in Load has parsed.
            this.Load();
            this.apdat_.SaveSystem();
          }
          catch (Exception ex)
          {
            if (kairo.common.cfg.Config.PRINT)
              kairo.unity.util.Log.Info(ex);
            this.e_ = ex;
            this.error_ = "読み込みに失敗しました。";
            this.ChangeState(BootForm.STATE_ERROR);
            return;
          }
        }
        try
        {
          // A bowWait_ of 5 gives five 50 ms sleeps, about 250 ms, before finishing. A reply
          // naming a newer version, or one that fails to parse, sets it to 0 and skips the wait. A
          // parse failure also drops regist_, so Update goes to the title form instead of a
          // version-up.
          this.bowWait_ = 5;
          if (this.regist_ != null && JInteger.ParseInt(kairo.unity.util.StringUtil.Split(JString.New(this.regist_), "\n")[1]) > main.AppData.APPLI_VERSION)
            this.bowWait_ = 0;
        }
        catch (Exception)
        {
          this.bowWait_ = 0;
          this.regist_ = (byte[]) null;
        }
        while (this.bowWait_ > 0)
        {
          try
          {
            JThread.Sleep(50L);
          }
          catch (ThreadAbortException)
          {
          }
          --this.bowWait_;
          // A pulse of key 1048576 ends the wait early.
          if (this.canvas_.CheckKeyPulse(1048576))
            this.bowWait_ = 0;
        }
        // STATE_FINISH hands control back to Update, which picks the next form.
        this.ChangeState(4);
      }
      finally
      {
        this.th_ = null;
      }
      // Reached only when no step returned early.
      new JThread(new ThreadStart(this.getSelfSite)).Start();
    }

    public void getSelfSite()
    {
      int gameId = GameDefines.GAME_ID;
      try
      {
        string channelParam = "&channel=" + ThirdPartyPlatform.ChannelId;
        // The request goes to URL_GETSELFSITE with pid and channel appended. A null response ends
        // the method quietly.
        byte[] data = kairo.unity.io.Http.Connect(kairo.common.cfg.MyConfig.URL_GETSELFSITE + "pid=" + (object) gameId + channelParam, (byte[]) null, false);
        if (data == null)
          return;
        string bgInfo = System.Text.Encoding.UTF8.GetString(data);
        // The body is either several '@'-separated entries, each passed to getInfo, or a single
        // entry that must contain '~'; anything else is ignored. Any exception is logged and stops
        // the remaining entries.
        if (System.Linq.Enumerable.Contains<char>(bgInfo, '@'))
        {
          foreach (string info in bgInfo.Split('@'))
            this.getInfo(info);
        }
        else
        {
          if (!System.Linq.Enumerable.Contains<char>(bgInfo, '~'))
            return;
          this.getInfo(bgInfo);
        }
      }
      catch (Exception ex)
      {
        Debug.LogWarning(ex);
      }
    }

    private void getInfo(string info)
    {
      // Each entry overwrites the shared GameDefines.siteArr. Field 0 must parse as an integer,
      // otherwise Convert throws and getSelfSite catches it. Field 2 is stored only when field 1
      // is "1"; for example, "7~1~abc" stores "abc", and later entries overwrite earlier ones.
      GameDefines.siteArr = info.Split('~');
      int num = Convert.ToInt32(GameDefines.siteArr[0]);
      if (!(GameDefines.siteArr[1] == "1"))
        return;
      GameDefines.ButtonsURL_SeltSite = GameDefines.siteArr[2];
    }

    public void Download()
    {
      string[] strDatFileName = main.AppData.strDatFileName_;
      RecordStore recordStore = RecordStore.OpenRecordStore(main.AppData.RS_RESOURCE);
      // dateFileHead_ gives the record count expected after the files counted in DLCNT. Extra
      // records past that, left by a file interrupted mid-download, are removed from the end. If
      // the store has fewer records, the count is negative and nothing is removed.
      int expectedRecords = main.AppData.dateFileHead_[this.apdat_.sysSave_.ints[main.AppData.SYSSAVEI_DLCNT]];
      int index = 0;
      for (int numRecords = recordStore.GetNumRecords() - expectedRecords; index < numRecords; ++index)
        recordStore.RemoveLastRecord();
      // The bar total is two steps per file plus 14. The count starts at two per finished file
      // plus the records already in the store. Each file then adds one before its download, one
      // per record and one after.
      this.loadMax_ = strDatFileName.Length * 2 + 14;
      this.loadCnt_ = this.apdat_.sysSave_.ints[main.AppData.SYSSAVEI_DLCNT] * 2 + recordStore.GetNumRecords();
      for (int fileIndex = this.apdat_.sysSave_.ints[main.AppData.SYSSAVEI_DLCNT]; fileIndex < strDatFileName.Length; ++fileIndex)
      {
        byte[][] records = this.apdat_.PhpDlFile((string) null, strDatFileName[fileIndex]);
        ++this.loadCnt_;
        for (int recordIndex = 0; recordIndex < records.Length; ++recordIndex)
        {
          recordStore.AddRecord(records[recordIndex]);
          ++this.loadCnt_;
        }
        ++this.loadCnt_;
        // DLCNT is raised and saved after each file, so a restart resumes at the next file.
        ++this.apdat_.sysSave_.ints[main.AppData.SYSSAVEI_DLCNT];
        this.apdat_.SaveSystem();
      }
      recordStore.CloseRecordStore();
      // Sets the downloaded flag bit in the system flags and saves it.
      this.apdat_.sysSave_.ints[main.AppData.SYSSAVEI_FLAG] = kairo.unity.util.BitUtil.On(this.apdat_.sysSave_.ints[main.AppData.SYSSAVEI_FLAG], main.AppData.SYSSAVE_FLAG_RES_DOWNLOADED);
      this.apdat_.SaveSystem();
      JThread.Sleep(100L);
    }

    public void Load()
    {
      // Sets the bar total to 30 for Load. Each ++loadCnt_ marks one table or resource, including
      // one added later on the UI thread.
      this.loadMax_ = 30;
      this.loadCnt_ = 0;
      if (this.apdat_.resCom_ != null)
        this.apdat_.resCom_.Dispose();
      ++this.loadCnt_;
      kairo.unity.util.JarInflater jarInflater = null;
      // A table-parsing failure is logged here and passed on to Run, whose catch shows the load
      // error instead of going on with partial tables.
      try
      {
        // All text tables come from the jar stored in record RSRES_XLS of RS_RESOURCE. The store
        // is closed as soon as that record has been read.
        RecordStore recordStore = RecordStore.OpenRecordStore(main.AppData.RS_RESOURCE);
        byte[] record = recordStore.ReadRecord(main.AppData.RSRES_XLS);
        recordStore.CloseRecordStore();
        jarInflater = new kairo.unity.util.JarInflater(record);
        // Each table has one line per entry, and each constructor gets its row index. Some lists
        // then pass through AdjustDataList with a type code, which returns the array stored back.
        string[] commonChipModelLines = kairo.unity.util.StringUtil.LoadStringArray(jarInflater, "common_chip_model.txt");
        this.apdat_.commonChipModels_ = new ChipModel[commonChipModelLines.Length];
        for (int index = 0; index < this.apdat_.commonChipModels_.Length; ++index)
          this.apdat_.commonChipModels_[index] = new ChipModel(index, 1, commonChipModelLines[index]);
        this.apdat_.commonChipModels_ = (ChipModel[]) this.apdat_.AdjustDataList(this.apdat_.commonChipModels_, 0);
        ++this.loadCnt_;
        string[] changeChipModelLines = kairo.unity.util.StringUtil.LoadStringArray(jarInflater, "change_chip_model.txt");
        this.apdat_.changeChipModels_ = new ChipModel[changeChipModelLines.Length];
        for (int index = 0; index < this.apdat_.changeChipModels_.Length; ++index)
          this.apdat_.changeChipModels_[index] = new ChipModel(index, 0, changeChipModelLines[index]);
        this.apdat_.changeChipModels_ = (ChipModel[]) this.apdat_.AdjustDataList(this.apdat_.changeChipModels_, 0);
        ++this.loadCnt_;
        string[] clerkLines = kairo.unity.util.StringUtil.LoadStringArray(jarInflater, "clerk.txt");
        this.apdat_.clerkData_ = new ClerkData[clerkLines.Length];
        for (int index = 0; index < this.apdat_.clerkData_.Length; ++index)
          this.apdat_.clerkData_[index] = new ClerkData(index, clerkLines[index]);
        ++this.loadCnt_;
        string[] jobLines = kairo.unity.util.StringUtil.LoadStringArray(jarInflater, "job.txt");
        this.apdat_.job_ = new Job[jobLines.Length];
        for (int id = 0; id < this.apdat_.job_.Length; ++id)
          this.apdat_.job_[id] = new Job(id, jobLines[id]);
        // LVUP_NUM depends on the job count, so it is set only after job_ is built; for example,
        // 10 jobs give 40. SetBaseJobId runs after that.
        Job.LVUP_NUM = this.apdat_.job_.Length * 4;
        Job.SetBaseJobId();
        ++this.loadCnt_;
        string[] skillLines = kairo.unity.util.StringUtil.LoadStringArray(jarInflater, "skill.txt");
        this.apdat_.skill_ = new Skill[skillLines.Length];
        for (int id = 0; id < this.apdat_.skill_.Length; ++id)
          this.apdat_.skill_[id] = new Skill(id, skillLines[id]);
        ++this.loadCnt_;
        string[] furnitureLines = kairo.unity.util.StringUtil.LoadStringArray(jarInflater, "furniture.txt");
        this.apdat_.furniture_ = new Furniture[furnitureLines.Length];
        for (int id = 0; id < this.apdat_.furniture_.Length; ++id)
          this.apdat_.furniture_[id] = new Furniture(id, furnitureLines[id]);
        this.apdat_.furniture_ = (Furniture[]) this.apdat_.AdjustDataList(this.apdat_.furniture_, 3);
        ++this.loadCnt_;
        string[] furnitureSetLines = kairo.unity.util.StringUtil.LoadStringArray(jarInflater, "furniture_set.txt");
        this.apdat_.furnitureSet_ = new FurnitureSet[furnitureSetLines.Length];
        for (int id = 0; id < this.apdat_.furnitureSet_.Length; ++id)
          this.apdat_.furnitureSet_[id] = new FurnitureSet(id, furnitureSetLines[id]);
        this.apdat_.furnitureSet_ = (FurnitureSet[]) this.apdat_.AdjustDataList(this.apdat_.furnitureSet_, 4);
        ++this.loadCnt_;
        string[] guestLines = kairo.unity.util.StringUtil.LoadStringArray(jarInflater, "guest.txt");
        this.apdat_.guest_ = new Guest[guestLines.Length];
        for (int id = 0; id < this.apdat_.guest_.Length; ++id)
          this.apdat_.guest_[id] = new Guest(id, guestLines[id]);
        ++this.loadCnt_;
        string[] generationLines = kairo.unity.util.StringUtil.LoadStringArray(jarInflater, "generation.txt");
        this.apdat_.generation_ = new Generation[generationLines.Length];
        for (int index = 0; index < this.apdat_.generation_.Length; ++index)
          this.apdat_.generation_[index] = new Generation(index, generationLines[index]);
        ++this.loadCnt_;
        string[] storeLines = kairo.unity.util.StringUtil.LoadStringArray(jarInflater, "store.txt");
        this.apdat_.store_ = new Store[storeLines.Length];
        for (int id = 0; id < this.apdat_.store_.Length; ++id)
          this.apdat_.store_[id] = new Store(id, storeLines[id]);
        ++this.loadCnt_;
        string[] layoutLines = kairo.unity.util.StringUtil.LoadStringArray(jarInflater, "layout.txt");
        this.apdat_.layout_ = new Layout[layoutLines.Length];
        for (int id = 0; id < this.apdat_.layout_.Length; ++id)
          this.apdat_.layout_[id] = new Layout(id, layoutLines[id]);
        ++this.loadCnt_;
        string[] menuLines = kairo.unity.util.StringUtil.LoadStringArray(jarInflater, "menu.txt");
        this.apdat_.menu_ = new data.Menu[menuLines.Length];
        for (int id = 0; id < this.apdat_.menu_.Length; ++id)
          this.apdat_.menu_[id] = new data.Menu(id, menuLines[id]);
        ++this.loadCnt_;
        string[] recipeLines = kairo.unity.util.StringUtil.LoadStringArray(jarInflater, "recipe.txt");
        this.apdat_.recipe_ = new Recipe[recipeLines.Length];
        for (int id = 0; id < this.apdat_.recipe_.Length; ++id)
          this.apdat_.recipe_[id] = new Recipe(id, recipeLines[id]);
        ++this.loadCnt_;
        string[] foodLines = kairo.unity.util.StringUtil.LoadStringArray(jarInflater, "food.txt");
        this.apdat_.food_ = new data.Food[foodLines.Length];
        for (int id = 0; id < this.apdat_.food_.Length; ++id)
          this.apdat_.food_[id] = new data.Food(id, foodLines[id]);
        ++this.loadCnt_;
        string[] foodSeachLines = kairo.unity.util.StringUtil.LoadStringArray(jarInflater, "food_seach.txt");
        this.apdat_.fs_ = new FoodSeach[foodSeachLines.Length];
        for (int id = 0; id < this.apdat_.fs_.Length; ++id)
          this.apdat_.fs_[id] = new FoodSeach(id, foodSeachLines[id]);
        ++this.loadCnt_;
        string[] leaderInstructLines = kairo.unity.util.StringUtil.LoadStringArray(jarInflater, "leader_instruct.txt");
        this.apdat_.mplan_ = new ManagePlan[leaderInstructLines.Length];
        for (int id = 0; id < this.apdat_.mplan_.Length; ++id)
          this.apdat_.mplan_[id] = new ManagePlan(id, leaderInstructLines[id]);
        ++this.loadCnt_;
        InputStream stream = null;
        try
        {
          stream = jarInflater.GetInputStream("manual.txt");
          // The manual, talk, system and event message texts are each single strings split on '|'.
          // Talks go into the static AppData.talks_.
          this.apdat_.manualTexts_ = kairo.unity.util.StringUtil.Split(JString.New(kairo.unity.util.StreamUtil.Read(stream)), "|");
        }
        finally
        {
          if (stream != null)
            stream.Close();
        }
        ++this.loadCnt_;
        try
        {
          stream = jarInflater.GetInputStream("talk.txt");
          main.AppData.talks_ = kairo.unity.util.StringUtil.Split(JString.New(kairo.unity.util.StreamUtil.Read(stream)), "|");
        }
        finally
        {
          if (stream != null)
            stream.Close();
        }
        ++this.loadCnt_;
        try
        {
          stream = jarInflater.GetInputStream("news.txt");
          // Each news entry holds type, title and text separated by tabs; for example, "2\tA\tB"
          // gives type 2. An entry with fewer than three fields throws, which fails the whole
          // load.
          string[] newsEntries = kairo.unity.util.StringUtil.Split(JString.New(kairo.unity.util.StreamUtil.Read(stream)), "|");
          this.apdat_.newsTypes_ = new int[newsEntries.Length];
          this.apdat_.newsTitles_ = new string[newsEntries.Length];
          this.apdat_.newsTexts_ = new string[newsEntries.Length];
          for (int index = 0; index < newsEntries.Length; ++index)
          {
            string[] newsFields = kairo.unity.util.StringUtil.Split(newsEntries[index], "\t");
            this.apdat_.newsTypes_[index] = JInteger.ParseInt(newsFields[0]);
            this.apdat_.newsTitles_[index] = newsFields[1];
            this.apdat_.newsTexts_[index] = newsFields[2];
          }
        }
        finally
        {
          if (stream != null)
            stream.Close();
        }
        ++this.loadCnt_;
        try
        {
          stream = jarInflater.GetInputStream("sysmsgs.txt");
          this.apdat_.systemMsgs_ = kairo.unity.util.StringUtil.Split(JString.New(kairo.unity.util.StreamUtil.Read(stream)), "|");
        }
        finally
        {
          if (stream != null)
            stream.Close();
        }
        ++this.loadCnt_;
        try
        {
          stream = jarInflater.GetInputStream("evtmsgs.txt");
          this.apdat_.eventMsgs_ = kairo.unity.util.StringUtil.Split(JString.New(kairo.unity.util.StreamUtil.Read(stream)), "|");
        }
        finally
        {
          if (stream != null)
            stream.Close();
        }
        ++this.loadCnt_;
        // Events are built and adjusted before evtstrs.txt is passed to LoadStringTable.
        string[] eventLines = kairo.unity.util.StringUtil.LoadStringArray(jarInflater, "events.txt");
        this.apdat_.eventData_ = new EventData[eventLines.Length];
        for (int index = 0; index < eventLines.Length; ++index)
          this.apdat_.eventData_[index] = new EventData(eventLines[index]);
        this.apdat_.eventData_ = (EventData[]) this.apdat_.AdjustDataList(this.apdat_.eventData_, 1);
        try
        {
          stream = jarInflater.GetInputStream("evtstrs.txt");
          EventData.LoadStringTable(JString.New(kairo.unity.util.StreamUtil.Read(stream)));
        }
        finally
        {
          if (stream != null)
            stream.Close();
        }
        ++this.loadCnt_;
        string[] compatibilityLines = kairo.unity.util.StringUtil.LoadStringArray(jarInflater, "compatibility.txt");
        data.Menu.COMPATIBILITY_MENUFOOD = JTool.MakeArray<int[][]>(new int[] { this.apdat_.menu_.Length, this.apdat_.food_.Length });
        for (int lineIndex = 1; lineIndex < compatibilityLines.Length; ++lineIndex)
        {
          string[] compatibilityParts = kairo.unity.util.StringUtil.Split(compatibilityLines[lineIndex], "&");
          int menuIndex = JInteger.ParseInt(compatibilityParts[0]);
          string[] values = kairo.unity.util.StringUtil.Split(compatibilityParts[1], ",");
          for (int foodIndex = 0; foodIndex < values.Length; ++foodIndex)
            data.Menu.COMPATIBILITY_MENUFOOD[menuIndex][foodIndex] = JInteger.ParseInt(values[foodIndex]);
        }
      }
      catch (Exception ex)
      {
        kairo.unity.util.Log.Info(ex);
        if (kairo.common.cfg.Config.PRINT)
          kairo.unity.util.Log.Info("■BootForm.java load() loadCnt_ = " + (object) this.loadCnt_, (Exception) null);
        throw;
      }
      finally
      {
        // The jar is closed whether or not the tables parsed.
        if (jarInflater != null)
          jarInflater.Close();
      }
      // Each resource manager disposes its old instance and loads a new one from its RS_RESOURCE
      // record. Unlike the table block, a failure here is only logged, so Load still returns
      // normally and calls ChangeMap(0) with whatever resources were replaced so far.
      try
      {
        if (this.apdat_.resCommanMapChip_ != null)
          this.apdat_.resCommanMapChip_.Dispose();
        this.apdat_.resCommanMapChip_ = new kairo.unity.ui.ResourceManager((string) null, (string) null, (string) null, (string) null, (string) null, (string) null, (string) null);
        this.apdat_.resCommanMapChip_.Load(RecordStore.ReadRecord(main.AppData.RS_RESOURCE, main.AppData.RSRES_COMMAPCHIP), 3);
        ++this.loadCnt_;
        if (this.apdat_.resHuman_ != null)
          this.apdat_.resHuman_.Dispose();
        this.apdat_.resHuman_ = new kairo.unity.ui.ResourceManager((string) null, (string) null, (string) null, (string) null, (string) null, (string) null, (string) null);
        this.apdat_.resHuman_.Load(RecordStore.ReadRecord(main.AppData.RS_RESOURCE, main.AppData.RSRES_HUMAN), 3);
        ++this.loadCnt_;
        if (this.apdat_.resCom_ != null)
          this.apdat_.resCom_.Dispose();
        this.apdat_.resCom_ = new kairo.unity.ui.ResourceManager((string) null, (string) null, (string) null, (string) null, (string) null, (string) null, (string) null);
        this.apdat_.resCom_.Load(RecordStore.ReadRecord(main.AppData.RS_RESOURCE, main.AppData.RSRES_COM), 3);
        ++this.loadCnt_;
        if (this.apdat_.resGuestBody_ != null)
          this.apdat_.resGuestBody_.Dispose();
        this.apdat_.resGuestBody_ = new kairo.unity.ui.ResourceManager((string) null, (string) null, (string) null, (string) null, (string) null, (string) null, (string) null);
        this.apdat_.resGuestBody_.Load(RecordStore.ReadRecord(main.AppData.RS_RESOURCE, main.AppData.RSRES_GUESTBODY), 3);
        ++this.loadCnt_;
        if (this.apdat_.frmTitle_.resTitle_ != null)
          this.apdat_.frmTitle_.resTitle_.Dispose();
        this.apdat_.frmTitle_.resTitle_ = new kairo.unity.ui.ResourceManager((string) null, (string) null, (string) null, (string) null, (string) null, (string) null, (string) null);
        this.apdat_.frmTitle_.resTitle_.Load(RecordStore.ReadRecord(main.AppData.RS_RESOURCE, main.AppData.RSRES_TITLE), 3);
        ++this.loadCnt_;
        if (this.apdat_.resFurniture_ != null)
          this.apdat_.resFurniture_.Dispose();
        this.apdat_.resFurniture_ = new kairo.unity.ui.ResourceManager((string) null, (string) null, (string) null, (string) null, (string) null, (string) null, (string) null);
        this.apdat_.resFurniture_.Load(RecordStore.ReadRecord(main.AppData.RS_RESOURCE, main.AppData.RSRES_FURNITURE), 3);
        ++this.loadCnt_;
        if (this.apdat_.resArticle_ != null)
          this.apdat_.resArticle_.Dispose();
        this.apdat_.resArticle_ = new kairo.unity.ui.ResourceManager((string) null, (string) null, (string) null, (string) null, (string) null, (string) null, (string) null);
        this.apdat_.resArticle_.Load(RecordStore.ReadRecord(main.AppData.RS_RESOURCE, main.AppData.RSRES_ARTICLE), 3);
        ++this.loadCnt_;
        if (this.apdat_.resMinigame_ != null)
          this.apdat_.resMinigame_.Dispose();
        this.apdat_.resMinigame_ = new kairo.unity.ui.ResourceManager((string) null, (string) null, (string) null, (string) null, (string) null, (string) null, (string) null);
        this.apdat_.resMinigame_.Load(RecordStore.ReadRecord(main.AppData.RS_RESOURCE, main.AppData.RSRES_MINIGAME), 3);
        ++this.loadCnt_;
        if (this.apdat_.resArea_ != null)
          this.apdat_.resArea_.Dispose();
        this.apdat_.resArea_ = new kairo.unity.ui.ResourceManager((string) null, (string) null, (string) null, (string) null, (string) null, (string) null, (string) null);
        this.apdat_.resArea_.Load(RecordStore.ReadRecord(main.AppData.RS_RESOURCE, main.AppData.RSRES_AREA), 3);
        ++this.loadCnt_;
        if (this.apdat_.resChangeMapChip_ != null)
          this.apdat_.resChangeMapChip_.Dispose();
        this.apdat_.resChangeMapChip_ = new kairo.unity.ui.ResourceManager((string) null, (string) null, (string) null, (string) null, (string) null, (string) null, (string) null);
        this.apdat_.resChangeMapChip_.Load(RecordStore.ReadRecord(main.AppData.RS_RESOURCE, main.AppData.RSRES_CHANGEMAPCHIP), 3);
        ++this.loadCnt_;
        long startTimeMs = JSystem.CurrentTimeMillis();
        if (this.apdat_.resSound_ != null)
          this.apdat_.resSound_.Dispose();
        // Sound resources are created on the UI thread from a file name in RSFILENAMESS rather
        // than from a record. BGM entries get loop -1 and sound type 0; SE entries get type 1.
        IApplication.GetCurrentApp().RunOnUiThread((ThreadStart) (() =>
        {
          // startTimeMs is reset inside the callback, so the recorded time covers only the
          // UI-thread work.
          startTimeMs = JSystem.CurrentTimeMillis();
          this.apdat_.resSound_ = new kairo.unity.ui.ResourceManager((string) null, (string) null, (string) null, (string) null, (string) null, (string) null, (string) null);
          this.apdat_.resSound_.Load(main.AppData.RSFILENAMESS[1][main.AppData.RSRES_SOUND], 3);
          ++this.loadCnt_;
          for (int index = 0; index < main.AppData.BGM.Length; ++index)
          {
            this.apdat_.resSound_.sound[main.AppData.BGM[index]].SetLoop(-1);
            this.apdat_.resSound_.sound[main.AppData.BGM[index]].SetSoundType(0);
          }
          for (int index = 0; index < main.AppData.SE.Length; ++index)
            this.apdat_.resSound_.sound[main.AppData.SE[index]].SetSoundType(1);
          this.RecordLoadTime(main.AppData.RSRES_SOUND, startTimeMs);
        }), false);
      }
      catch (Exception ex)
      {
        kairo.unity.util.Log.Info(ex);
        if (kairo.common.cfg.Config.PRINT)
          kairo.unity.util.Log.Info("■BootForm.java load() リソースデータ読み込みでエラー", (Exception) null);
      }
      this.apdat_.ChangeMap(0);
    }

    public byte[][] DivServerData(string url)
    {
      byte[][] chunks = null;
      int offset = 0;
      bool hasLengthPrefix = true;
      DataInputStream dataInputStream = null;
      try
      {
        // The file is a series of chunks, each a 4-byte length read by ReadInt followed by that
        // many bytes. For example, 00 00 00 02 AA BB 00 00 00 01 CC yields [AA BB] and [CC].
        // hasLengthPrefix stays true here; if it were false, the remainder would be taken as one
        // chunk.
        byte[] buf = Storage.Read(3, false, url);
        dataInputStream = new DataInputStream(new ByteArrayInputStream(buf));
        int length = buf.Length;
        Vector vector = new Vector();
        while (offset < length)
        {
          int chunkLength = length - offset;
          if (hasLengthPrefix)
          {
            chunkLength = dataInputStream.ReadInt();
            offset += 4;
          }
          byte[] chunk = new byte[chunkLength];
          ((InputStream) dataInputStream).Read(chunk);
          vector.AddElement(chunk);
          offset += chunk.Length;
        }
        // When no chunks were read, JTool.MakeArray(1, 0) is returned instead of a zero-length
        // array. If reading fails before this point, the error is logged and null is returned.
        chunks = vector.Size() != 0 ? new byte[vector.Size()][] : JTool.MakeArray<byte[][]>(1, 0);
        for (int index = 0; index < vector.Size(); ++index)
          chunks[index] = (byte[]) vector.ElementAt(index);
      }
      catch (Exception ex)
      {
        kairo.unity.util.Log.Info(ex);
      }
      finally
      {
        if (dataInputStream != null)
        {
          try
          {
            // Errors while closing the stream are ignored, so they cannot hide the result.
            dataInputStream.Close();
          }
          catch (Exception)
          {
          }
        }
      }
      return chunks;
    }

    public override int GetTouchValue(int type, int index)
    {
      // Touch input has no effect on this form.
      return 0;
    }

    public override void SetTouchValue(int type, int value)
    {
    }

    public override int GetHashCode()
    {
      return base.GetHashCode();
    }

    private bool DynamicRender(kairo.unity.ui.Graphics g, kairo.unity.graphics.Offscreen offscreen)
    {
      // Uses the same skip rule as LoadBox, with false meaning nothing was drawn. After a paint,
      // the static flag lets Draw start.
      if (!offscreen.IsEmpty && !this.Active())
        return false;
      g.GetMeshManager().SetDepth(0, false);
      this.draw_back(g);
      BootForm.isStartOffscreenDraw = true;
      return true;
    }

    private void GetLayoutMethod(out int width, out int height, out kairo.unity.ui.Image.Format format, out kairo.unity.ui.Image.Filter filterMode)
    {
      // The offscreen is 100/60 of the game size plus one, in integer math; a width of 240 gives
      // 24000 / 60 + 1 = 401. Nearest filtering keeps pixels sharp when scaled.
      width = this.view_.GetGameWidth() * 100 / 60 + 1;
      height = this.view_.GetGameHeight() * 100 / 60 + 1;
      format = Image.Format.RGBA8888;
      filterMode = Image.Filter.Nearest;
    }

    private void draw_back(kairo.unity.ui.Graphics g)
    {
      // Tiles 48 copies of img[1] at 5-pixel steps, from x 0 to x 235.
      for (int index = 0; index < 48; ++index)
        g.DrawImage(this.resLoad_.img[1], (float) (0 + index * 5), 0.0f);
    }

    private void RecordLoadTime(int res, long startTimeMs)
    {
      // Pairs the resource file name with the elapsed time as "Nms" and appends it to
      // loadElapsedTimeStrs_.
      string fileName = main.AppData.RSFILENAMESS[1][res];
      long elapsedMs = JSystem.CurrentTimeMillis() - startTimeMs;
      this.loadElapsedTimeStrs_.Add(new string[2]{ fileName, elapsedMs.ToString() + "ms" });
    }

    private void DrawLoadTime(kairo.unity.ui.Graphics g)
    {
    }
  }
}
