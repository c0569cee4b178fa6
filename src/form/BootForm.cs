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
  public class BootForm : MyFormBase, JRunnable
  {
    private const int WAIT = 4;
    private const int RESLOAD_SEB_LOAD = 0;
    private const int STATE_BOOT = 0;
    private const int STATE_LOAD = 1;
    private const int STATE_REGIST = 2;
    private const int STATE_ERROR = 3;
    private const int STATE_FINISH = 4;
    private const int STATE_VERSIONUP = 5;
    private static readonly int[][] softLabels_ = new int[][]
    {
      new int[2],
      new int[2],
      new int[2],
      new int[2],
      new int[2],
      new int[2]
    };
    public static bool isStartOffscreenDraw = false;
    private int frame_;
    private int loop_;
    private int bowWait_;
    private int loadMax_;
    private int loadCnt_;
    private int frame_wait;
    private int frame_main;
    private byte[] regist_;
    private SubForm dialog_;
    private string error_;
    private kairo.unity.graphics.Offscreen offscreen_;
    private JThread th_;
    private Exception e_;
    private kairo.unity.ui.ResourceManager resLoad_;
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
      // When the system save cannot be loaded, storage is created from scratch and fresh system
      // data is saved before RestorationData reads it.
      if (!this.apdat_.LoadSystem())
        this.InitApp();
      this.apdat_.RestorationData();
      this.canvas_.SetKeyRepeatInterval(10);
      this.canvas_.SetKeyDoubleInterval(4);
      // resLoad_ must be loaded before the offscreen is created. DynamicRender draws from its
      // images, and Update and LoadBox use it.
      this.resLoad_ = new kairo.unity.ui.ResourceManager((string) null, (string) null, (string) null, (string) null, (string) null, (string) null, (string) null);
      this.resLoad_.Load(Storage.Read(3, false, "load.dat"), 3);
      kairo.unity.ui.Graphics.SetAutoTextLayout(true);
      // The offscreen is created on the UI thread with the layout callback below; DynamicRender
      // draws the tiled background into it.
      IApplication.GetCurrentApp().RunOnUiThread((ThreadStart) (() => this.offscreen_ = kairo.unity.graphics.Offscreen.CreateOffscreen(new kairo.unity.graphics.Offscreen.RenderMethod(this.DynamicRender), (kairo.unity.graphics.Offscreen.RenderMethod) null, new kairo.unity.graphics.Offscreen.GetLayoutMethod(this.GetLayoutMethod), 0)), true);
      // State 0 must be set before the worker thread starts, because Run only does its first step
      // when it sees state 0. error_ and regist_ are cleared for the same reason.
      this.ChangeState(0);
      this.error_ = (string) null;
      this.regist_ = (byte[]) null;
      this.th_ = new JThread((JRunnable) this);
      this.th_.Start();
      this.app_.ResetOrientation();
      this.loadElapsedTimeStrs_ = new Vector<string[]>();
      return true;
    }

    public override bool Update()
    {
      base.Update();
      if (this.resLoad_ != null)
        this.resLoad_.seb[0].Frame();
      if (this.canvas_.CheckKeyPulse(2))
        kairo.common.cfg.Config.SHOW_DEBUG = !kairo.common.cfg.Config.SHOW_DEBUG;
      this.frame_wait = (this.frame_wait + 1) % 16;
      // The modulo keeps the counter from overflowing to a negative value, which would make the
      // frame_main < 2 check in Draw hide the screen again.
      this.frame_main = (this.frame_main + 1) % int.MaxValue;
      // Waits for SDK login only while all three flags are set. hasAsksdkLogin is set before the
      // login request so it is sent once. When loginFinish later arrives, the flag is cleared and
      // a single "login" event is sent.
      if (GameDefines.useMScript && GameDefines.waitLoadingLogin && GameDefines.ifUseSdkLoginOnStart)
      {
        UnityEngine.Debug.LogWarning((object) "waitLoadingLogin ");
        if (GameDefines.sdkHasTellUseMScript)
        {
          UnityEngine.Debug.LogWarning((object) "sdkHasTellUseMScript ");
          if (!GameDefines.hasAsksdkLogin)
          {
            UnityEngine.Debug.LogWarning((object) "hasAsksdkLogin ");
            Debug.LogWarning((object) "执行SDK登录----WB");
            GameDefines.hasAsksdkLogin = true;
            GameDefines.waitLoadingLogin = false;
            GameDefines.GoodsId = "offline_ad_off_case0";
            TalkingDataGA.Login();
          }
        }
        else if (!ThirdPartyPlatform.useSDKLogin)
        {
          UnityEngine.Debug.LogWarning((object) "useSDKLogin ");
          GameDefines.hasAsksdkLogin = true;
          GameDefines.waitLoadingLogin = false;
        }
        else
          UnityEngine.Debug.LogWarning((object) "useSDKLogin else");
      }
      else if (GameDefines.hasAsksdkLogin && GameDefines.loginFinish)
      {
        GameDefines.hasAsksdkLogin = false;
        MonkeyGameLog.SendPlayerPlayData("login");
      }
      if (this.state_ == 3)
      {
        // An error dialog is already up, so forms are cleared each frame. With keypad bit 2048
        // held, a form showing the stored exception is pushed.
        if (this.dialog_ != null)
        {
          this.formMan_.RemoveAllForms();
          if ((this.canvas_.GetKeypadState() & 2048) != 0)
            this.formMan_.Push((kairo.unity.form.FormBase) new SpForm(this.e_));
          return true;
        }
        // The in-game dialog needs the common resources from Load. If they are not there yet, a
        // platform Dialog is used instead, titled from resourceString[7] in English.
        if (this.apdat_.resCom_ != null)
        {
          this.dialog_ = SubForm.MakeDialog(this.error_);
          return this.formMan_.Push((kairo.unity.form.FormBase) this.dialog_);
        }
        string title = "ｴﾗｰ";
        if (MyFormBase.En())
          title = main.AppData.resourceString[7];
        Dialog dialog = new Dialog(0, title);
        dialog.SetText(this.error_);
        dialog.Show();
        this.formMan_.RemoveAllForms();
        if ((this.canvas_.GetKeypadState() & 2048) != 0)
          this.formMan_.Push((kairo.unity.form.FormBase) new SpForm(this.e_));
        return true;
      }
      if (this.state_ == 5)
      {
        // Opens the update URL and clears all forms, ending the boot flow.
        kairo.unity.ui.Canvas.VersionUp(kairo.common.cfg.Config.URL_VERSIONUP);
        return this.formMan_.RemoveAllForms();
      }
      if (this.state_ == 4)
      {
        // The second newline-separated line of the registration reply is read as the server's app
        // version. A newer value leads to the version-up dialog and state 5 instead of the title
        // screen.
        if (this.regist_ == null)
          this.formMan_.ChangeCurrentForm((kairo.unity.form.FormBase) this.apdat_.frmTitle_, false);
        else if (JInteger.ParseInt(kairo.unity.util.StringUtil.Split(JString.New(this.regist_), "\n")[1]) > main.AppData.APPLI_VERSION)
        {
          // Setting the countdown to 1 makes the next boot's decrement reach 0, which forces
          // registration again after the update.
          this.apdat_.sysSave_.ints[5] = 1;
          this.apdat_.SaveSystem();
          this.formMan_.Push((kairo.unity.form.FormBase) SubForm.MakeDialog("ｱﾌﾟﾘのﾊﾞｰｼﾞｮﾝｱｯﾌﾟを行います"));
          this.ChangeState(5);
        }
        else
          this.formMan_.ChangeCurrentForm((kairo.unity.form.FormBase) this.apdat_.frmTitle_, false);
      }
      // Throttles this form's update loop to about one pass per 50 ms.
      JThread.Sleep(50L);
      return true;
    }

    public void SmartBeginPaint(kairo.unity.ui.Graphics g)
    {
      g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(70, 28, 142));
      g.FillRect(0.0f, 0.0f, (float) this.view_.GetGameWidth(), (float) this.view_.GetGameHeight());
      // Stretches the offscreen's top-left 240x240 region over the whole view. The origin is then
      // moved so the 240x240 boot layout is centred; a 480x320 view gives an origin of (120, 40).
      g.DrawScaledImage(this.offscreen_.Image, 0.0f, 0.0f, (float) this.view_.GetGameWidth(), (float) this.view_.GetGameHeight(), 0, 0, 240, 240);
      g.SetOrigin((this.view_.GetGameWidth() - 240) / 2, (this.view_.GetGameHeight() - 240) / 2);
    }

    public override void Draw(kairo.unity.ui.Graphics g)
    {
      // Nothing is drawn until the offscreen has rendered once (DynamicRender sets the flag) and
      // at least two Update frames have passed.
      if (this.offscreen_.Image == null || !BootForm.isStartOffscreenDraw || this.frame_main < 2)
        return;
      base.Draw(g);
      this.SmartBeginPaint(g);
      switch (this.state_)
      {
        case 0:
          break;
        case 1:
          string str1 = MyFormBase.LT("ｱﾌﾟﾘ起動中");
          for (int index = 4; index < this.frame_ && this.bowWait_ == 0; index += 4)
            str1 += ".";
          this.LoadBox(g, str1, this.loadCnt_, this.loadMax_);
          break;
        case 2:
          string str2 = string.Empty;
          if (MyFormBase.Jp())
            str2 = MyFormBase.LT("認証中");
          else
            str2 = main.AppData.resourceString[6];
          for (int index = 4; index < this.frame_ && this.bowWait_ == 0; index += 4)
            str2 += ".";
          this.LoadBox(g, str2, 0, 0);
          break;
      }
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
      if (this.resLoad_ != null)
        this.resLoad_.Dispose();
      this.resLoad_ = (kairo.unity.ui.ResourceManager) null;
      // Unity's overloaded equality is used, so an offscreen that Unity has already destroyed
      // counts as null and is not disposed again.
      if ((UnityEngine.Object) this.offscreen_ != (UnityEngine.Object) null)
        this.offscreen_.Dispose();
      this.offscreen_ = (kairo.unity.graphics.Offscreen) null;
      return true;
    }

    public void LoadBox(kairo.unity.ui.Graphics g, string str, int cnt, int num)
    {
      // Skips drawing when the offscreen has no image yet, or when it already holds content and
      // this form is not active.
      if (this.offscreen_.Image == null || !this.offscreen_.IsEmpty && !this.Active())
        return;
      g.DrawImage(this.resLoad_.img[0], 43f, 94f);
      this.resLoad_.seb[0].DrawFrame(g, 97f, 223f, this.resLoad_.img, 2, -1);
      int y = 142;
      this.resLoad_.seb[0].DrawFrame(g, 56f, (float) y, this.resLoad_.img, 0, -1);
      this.resLoad_.seb[0].DrawFrame(g, 73f, (float) y, this.resLoad_.img, 1, -1);
      this.resLoad_.seb[0].DrawFrame(g, 166f, (float) y, this.resLoad_.img, 3, -1);
      this.resLoad_.seb[0].DrawFrame(g, 183f, (float) y, this.resLoad_.img, 4, -1);
      if (num > 0)
      {
        int x2 = 85;
        int y1 = 129;
        int width = 60;
        // A 4-pixel dark base is drawn first, then four 1-pixel colour rows from y 129 to 132 over
        // it.
        g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(64, 40, 50));
        // The bar is 60 pixels at full load and scales as cnt*60/num in integer steps. For
        // example, 15 of 30 gives 30 pixels. The num > 0 check avoids a division by zero, so
        // states that pass 0,0 draw no bar.
        g.FillRect((float) x2, (float) (y1 + 1), (float) (cnt * width / num), 4f);
        g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(byte.MaxValue, 168, 35));
        g.FillRect((float) x2, (float) y1, (float) (cnt * width / num), 1f);
        g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(byte.MaxValue, 194, 72));
        g.FillRect((float) x2, (float) (y1 + 1), (float) (cnt * width / num), 1f);
        g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(byte.MaxValue, 225, 128));
        g.FillRect((float) x2, (float) (y1 + 2), (float) (cnt * width / num), 1f);
        g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(byte.MaxValue, 248, 46));
        g.FillRect((float) x2, (float) (y1 + 3), (float) (cnt * width / num), 1f);
      }
      int x3 = 83;
      int y2 = 80;
      // The text is drawn twice, light one pixel right and down, then dark on top, giving a
      // shadow.
      g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(235, 195, 135));
      g.DrawString(str, (float) (x3 + 5), (float) y2);
      g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(15, 15, 15));
      g.DrawString(str, (float) (x3 + 4), (float) (y2 - 1));
    }

    private void ChangeState(int state)
    {
      // state must be 0 to 5, the number of rows in softLabels_. Each row holds two indexes into
      // AppData.softLabels_.
      int[] softLabel = BootForm.softLabels_[state];
      this.SetSoftLabel(main.AppData.softLabels_[softLabel[0]], main.AppData.softLabels_[softLabel[1]], (string) null, (string) null);
      this.state_ = state;
      this.frame_wait = 0;
    }

    private void InitApp()
    {
      RecordStore.CreateRecordStore();
      Assets.Scripts.data.MonkeyForBanhao.IsCreateRecordStoreOK = true;
      RecordStore recordStore = (RecordStore) null;
      // The finally block closes store 0 even if adding a record throws. Only after the store is
      // set up is the system save initialised and written.
      try
      {
        recordStore = RecordStore.OpenRecordStore(0);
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
      this.apdat_.InitSystemSaveData();
      this.apdat_.SaveSystem();
    }

    public void Run()
    {
      this.loadMax_ = 0;
      this.loadCnt_ = 0;
      try
      {
        // The state blocks are checked in order, each after the previous one's ChangeState, so one
        // pass runs 0, then 2 (only when due), then 1, then the wait. A failing block returns
        // early and leaves the form in state 3.
        if (this.state_ == 0)
        {
          JSystem.Gc();
          try
          {
            if (this.apdat_.sysSave_.ints[0] < main.AppData.APPLI_VERSION)
            {
              this.apdat_.sysSave_.ints[0] = main.AppData.APPLI_VERSION;
              this.apdat_.SaveSystem();
            }
            // Counts boots down to the next registration. CgiRegist resets it to 30, so after 30
            // further boots it reaches 0 and, when REGIST_ENABLE is set and this is not a trial
            // build, state 2 runs again. The version-up path sets it to 1, so the very next boot
            // registers.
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
            this.error_ = this.apdat_.GetHttpErrorText();
            this.ChangeState(3);
            return;
          }
        }
        if (this.state_ == 1)
        {
          try
          {
            this.Load();
            this.apdat_.SaveSystem();
          }
          catch (Exception ex)
          {
            if (kairo.common.cfg.Config.PRINT)
              kairo.unity.util.Log.Info(ex);
            this.e_ = ex;
            this.error_ = "読み込みに失敗しました。";
            this.ChangeState(3);
            return;
          }
        }
        try
        {
          // Keeps the boot screen up for 5 ticks of 50 ms (about 250 ms) before finishing. The
          // wait is skipped when the server reports a newer version, or when that reply cannot be
          // parsed.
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
          // A pulse on this key bit ends the wait at once.
          if (this.canvas_.CheckKeyPulse(1048576))
            this.bowWait_ = 0;
        }
        this.ChangeState(4);
      }
      finally
      {
        // Clears the thread reference on every exit path, including the early returns after an
        // error.
        this.th_ = (JThread) null;
      }
      // This is outside the finally block. The early returns on error therefore never start the
      // site lookup; only a run that reaches state 4 does.
      new JThread(new ThreadStart(this.getSelfSite)).Start();
    }

    /// <summary>
    /// Runs on its own thread after boot. The reply is either several entries joined by '@' or a
    /// single entry that contains '~'. Anything else, or no data, is ignored, and errors are only
    /// logged.
    /// </summary>
    public void getSelfSite()
    {
      int gameId = GameDefines.GAME_ID;
      try
      {
        string str = "&channel=" + ThirdPartyPlatform.ChannelId;
        byte[] data = kairo.unity.io.Http.Connect(kairo.common.cfg.MyConfig.URL_GETSELFSITE + "pid=" + (object) gameId + str, (byte[]) null, false);
        if (data == null)
          return;
        string bgInfo = System.Text.Encoding.UTF8.GetString(data);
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
        Debug.LogWarning((object) ex);
      }
    }

    /// <summary>
    /// Fields are separated by '~'. Field 0 must parse as an integer, or the exception ends
    /// getSelfSite and skips any remaining entries. Only field 1 equal to "1" takes field 2 as the
    /// button URL. Later entries overwrite siteArr and any earlier URL.
    /// </summary>
    private void getInfo(string info)
    {
      GameDefines.siteArr = info.Split('~');
      int num = Convert.ToInt32(GameDefines.siteArr[0]);
      if (!(GameDefines.siteArr[1] == "1"))
        return;
      GameDefines.ButtonsURL_SeltSite = GameDefines.siteArr[2];
    }

    public void Download()
    {
      string[] strDatFileName = main.AppData.strDatFileName_;
      RecordStore recordStore = RecordStore.OpenRecordStore(1);
      int num = main.AppData.dateFileHead_[this.apdat_.sysSave_.ints[2]];
      int index = 0;
      // Trims store 1 back to the record count expected after the last completed file. Records
      // from a file that was only partly written are dropped and that file is fetched again.
      for (int numRecords = recordStore.GetNumRecords() - num; index < numRecords; ++index)
        recordStore.RemoveLastRecord();
      // Two steps per file plus 14. For example, 10 files give a maximum of 34, and a resume after
      // 3 files and 20 records starts at 3*2+20 = 26.
      this.loadMax_ = strDatFileName.Length * 2 + 14;
      this.loadCnt_ = this.apdat_.sysSave_.ints[2] * 2 + recordStore.GetNumRecords();
      for (int index1 = this.apdat_.sysSave_.ints[2]; index1 < strDatFileName.Length; ++index1)
      {
        byte[][] numArray = this.apdat_.PhpDlFile((string) null, strDatFileName[index1]);
        ++this.loadCnt_;
        for (int index2 = 0; index2 < numArray.Length; ++index2)
        {
          recordStore.AddRecord(numArray[index2]);
          ++this.loadCnt_;
        }
        ++this.loadCnt_;
        // The completed-file count is saved after every file, so an interrupted download resumes
        // at the next file.
        ++this.apdat_.sysSave_.ints[2];
        this.apdat_.SaveSystem();
      }
      recordStore.CloseRecordStore();
      this.apdat_.sysSave_.ints[1] = kairo.unity.util.BitUtil.On(this.apdat_.sysSave_.ints[1], 1);
      this.apdat_.SaveSystem();
      JThread.Sleep(100L);
    }

    public void Load()
    {
      this.loadMax_ = 30;
      this.loadCnt_ = 0;
      if (this.apdat_.resCom_ != null)
        this.apdat_.resCom_.Dispose();
      ++this.loadCnt_;
      kairo.unity.util.JarInflater jarInflater = (kairo.unity.util.JarInflater) null;
      // Every table-parsing failure is caught and only logged here, so Load still goes on to the
      // graphics and Run still moves to state 4. Run's own catch only sees exceptions that escape
      // this method, such as from ChangeMap.
      try
      {
        RecordStore recordStore = RecordStore.OpenRecordStore(1);
        byte[] record = recordStore.ReadRecord(2);
        recordStore.CloseRecordStore();
        jarInflater = new kairo.unity.util.JarInflater(record);
        string[] strArray1 = kairo.unity.util.StringUtil.LoadStringArray(jarInflater, "common_chip_model.txt");
        this.apdat_.commonChipModels_ = new ChipModel[strArray1.Length];
        for (int index = 0; index < this.apdat_.commonChipModels_.Length; ++index)
          this.apdat_.commonChipModels_[index] = new ChipModel(index, 1, strArray1[index]);
        this.apdat_.commonChipModels_ = (ChipModel[]) this.apdat_.AdjustDataList(this.apdat_.commonChipModels_, 0);
        ++this.loadCnt_;
        string[] strArray2 = kairo.unity.util.StringUtil.LoadStringArray(jarInflater, "change_chip_model.txt");
        this.apdat_.changeChipModels_ = new ChipModel[strArray2.Length];
        for (int index = 0; index < this.apdat_.changeChipModels_.Length; ++index)
          this.apdat_.changeChipModels_[index] = new ChipModel(index, 0, strArray2[index]);
        this.apdat_.changeChipModels_ = (ChipModel[]) this.apdat_.AdjustDataList(this.apdat_.changeChipModels_, 0);
        ++this.loadCnt_;
        string[] strArray3 = kairo.unity.util.StringUtil.LoadStringArray(jarInflater, "clerk.txt");
        this.apdat_.clerkData_ = new ClerkData[strArray3.Length];
        for (int index = 0; index < this.apdat_.clerkData_.Length; ++index)
          this.apdat_.clerkData_[index] = new ClerkData(index, strArray3[index]);
        ++this.loadCnt_;
        string[] strArray4 = kairo.unity.util.StringUtil.LoadStringArray(jarInflater, "job.txt");
        this.apdat_.job_ = new Job[strArray4.Length];
        for (int id = 0; id < this.apdat_.job_.Length; ++id)
          this.apdat_.job_[id] = new Job(id, strArray4[id]);
        // Depends on job_ being fully loaded first. For example, 12 jobs give 48.
        Job.LVUP_NUM = this.apdat_.job_.Length * 4;
        Job.SetBaseJobId();
        ++this.loadCnt_;
        string[] strArray5 = kairo.unity.util.StringUtil.LoadStringArray(jarInflater, "skill.txt");
        this.apdat_.skill_ = new Skill[strArray5.Length];
        for (int id = 0; id < this.apdat_.skill_.Length; ++id)
          this.apdat_.skill_[id] = new Skill(id, strArray5[id]);
        ++this.loadCnt_;
        string[] strArray6 = kairo.unity.util.StringUtil.LoadStringArray(jarInflater, "furniture.txt");
        this.apdat_.furniture_ = new Furniture[strArray6.Length];
        for (int id = 0; id < this.apdat_.furniture_.Length; ++id)
          this.apdat_.furniture_[id] = new Furniture(id, strArray6[id]);
        this.apdat_.furniture_ = (Furniture[]) this.apdat_.AdjustDataList(this.apdat_.furniture_, 3);
        ++this.loadCnt_;
        string[] strArray7 = kairo.unity.util.StringUtil.LoadStringArray(jarInflater, "furniture_set.txt");
        this.apdat_.furnitureSet_ = new FurnitureSet[strArray7.Length];
        for (int id = 0; id < this.apdat_.furnitureSet_.Length; ++id)
          this.apdat_.furnitureSet_[id] = new FurnitureSet(id, strArray7[id]);
        this.apdat_.furnitureSet_ = (FurnitureSet[]) this.apdat_.AdjustDataList(this.apdat_.furnitureSet_, 4);
        ++this.loadCnt_;
        string[] strArray8 = kairo.unity.util.StringUtil.LoadStringArray(jarInflater, "guest.txt");
        this.apdat_.guest_ = new Guest[strArray8.Length];
        for (int id = 0; id < this.apdat_.guest_.Length; ++id)
          this.apdat_.guest_[id] = new Guest(id, strArray8[id]);
        ++this.loadCnt_;
        string[] strArray9 = kairo.unity.util.StringUtil.LoadStringArray(jarInflater, "generation.txt");
        this.apdat_.generation_ = new Generation[strArray9.Length];
        for (int index = 0; index < this.apdat_.generation_.Length; ++index)
          this.apdat_.generation_[index] = new Generation(index, strArray9[index]);
        ++this.loadCnt_;
        string[] strArray10 = kairo.unity.util.StringUtil.LoadStringArray(jarInflater, "store.txt");
        this.apdat_.store_ = new Store[strArray10.Length];
        for (int id = 0; id < this.apdat_.store_.Length; ++id)
          this.apdat_.store_[id] = new Store(id, strArray10[id]);
        ++this.loadCnt_;
        string[] strArray11 = kairo.unity.util.StringUtil.LoadStringArray(jarInflater, "layout.txt");
        this.apdat_.layout_ = new Layout[strArray11.Length];
        for (int id = 0; id < this.apdat_.layout_.Length; ++id)
          this.apdat_.layout_[id] = new Layout(id, strArray11[id]);
        ++this.loadCnt_;
        string[] strArray12 = kairo.unity.util.StringUtil.LoadStringArray(jarInflater, "menu.txt");
        this.apdat_.menu_ = new data.Menu[strArray12.Length];
        for (int id = 0; id < this.apdat_.menu_.Length; ++id)
          this.apdat_.menu_[id] = new data.Menu(id, strArray12[id]);
        ++this.loadCnt_;
        string[] strArray13 = kairo.unity.util.StringUtil.LoadStringArray(jarInflater, "recipe.txt");
        this.apdat_.recipe_ = new Recipe[strArray13.Length];
        for (int id = 0; id < this.apdat_.recipe_.Length; ++id)
          this.apdat_.recipe_[id] = new Recipe(id, strArray13[id]);
        ++this.loadCnt_;
        string[] strArray14 = kairo.unity.util.StringUtil.LoadStringArray(jarInflater, "food.txt");
        this.apdat_.food_ = new data.Food[strArray14.Length];
        for (int id = 0; id < this.apdat_.food_.Length; ++id)
          this.apdat_.food_[id] = new data.Food(id, strArray14[id]);
        ++this.loadCnt_;
        string[] strArray15 = kairo.unity.util.StringUtil.LoadStringArray(jarInflater, "food_seach.txt");
        this.apdat_.fs_ = new FoodSeach[strArray15.Length];
        for (int id = 0; id < this.apdat_.fs_.Length; ++id)
          this.apdat_.fs_[id] = new FoodSeach(id, strArray15[id]);
        ++this.loadCnt_;
        string[] strArray16 = kairo.unity.util.StringUtil.LoadStringArray(jarInflater, "leader_instruct.txt");
        this.apdat_.mplan_ = new ManagePlan[strArray16.Length];
        for (int id = 0; id < this.apdat_.mplan_.Length; ++id)
          this.apdat_.mplan_[id] = new ManagePlan(id, strArray16[id]);
        ++this.loadCnt_;
        InputStream stream1 = (InputStream) null;
        try
        {
          stream1 = jarInflater.GetInputStream("manual.txt");
          byte[] buffer = kairo.unity.util.StreamUtil.Read(stream1);
          this.apdat_.manualTexts_ = kairo.unity.util.StringUtil.Split(JString.New(buffer), "|");
        }
        finally
        {
          if (stream1 != null)
            stream1.Close();
        }
        ++this.loadCnt_;
        try
        {
          stream1 = jarInflater.GetInputStream("talk.txt");
          byte[] buffer = kairo.unity.util.StreamUtil.Read(stream1);
          main.AppData.talks_ = kairo.unity.util.StringUtil.Split(JString.New(buffer), "|");
        }
        finally
        {
          if (stream1 != null)
            stream1.Close();
        }
        ++this.loadCnt_;
        try
        {
          stream1 = jarInflater.GetInputStream("news.txt");
          byte[] buffer = kairo.unity.util.StreamUtil.Read(stream1);
          string[] strArray17 = kairo.unity.util.StringUtil.Split(JString.New(buffer), "|");
          this.apdat_.newsTypes_ = new int[strArray17.Length];
          this.apdat_.newsTitles_ = new string[strArray17.Length];
          this.apdat_.newsTexts_ = new string[strArray17.Length];
          for (int index = 0; index < strArray17.Length; ++index)
          {
            // Each news entry needs at least three tab-separated fields: a numeric type, a title
            // and a text. Fewer fields throw and abort the rest of the table loading.
            string[] strArray18 = kairo.unity.util.StringUtil.Split(strArray17[index], "\t");
            this.apdat_.newsTypes_[index] = JInteger.ParseInt(strArray18[0]);
            this.apdat_.newsTitles_[index] = strArray18[1];
            this.apdat_.newsTexts_[index] = strArray18[2];
          }
        }
        finally
        {
          if (stream1 != null)
            stream1.Close();
        }
        ++this.loadCnt_;
        try
        {
          stream1 = jarInflater.GetInputStream("sysmsgs.txt");
          byte[] buffer = kairo.unity.util.StreamUtil.Read(stream1);
          this.apdat_.systemMsgs_ = kairo.unity.util.StringUtil.Split(JString.New(buffer), "|");
        }
        finally
        {
          if (stream1 != null)
            stream1.Close();
        }
        ++this.loadCnt_;
        try
        {
          stream1 = jarInflater.GetInputStream("evtmsgs.txt");
          byte[] buffer = kairo.unity.util.StreamUtil.Read(stream1);
          this.apdat_.eventMsgs_ = kairo.unity.util.StringUtil.Split(JString.New(buffer), "|");
        }
        finally
        {
          if (stream1 != null)
            stream1.Close();
        }
        ++this.loadCnt_;
        string[] strArray19 = kairo.unity.util.StringUtil.LoadStringArray(jarInflater, "events.txt");
        this.apdat_.eventData_ = new EventData[strArray19.Length];
        for (int index = 0; index < strArray19.Length; ++index)
          this.apdat_.eventData_[index] = new EventData(strArray19[index]);
        this.apdat_.eventData_ = (EventData[]) this.apdat_.AdjustDataList(this.apdat_.eventData_, 1);
        try
        {
          stream1 = jarInflater.GetInputStream("evtstrs.txt");
          EventData.LoadStringTable(JString.New(kairo.unity.util.StreamUtil.Read(stream1)));
        }
        finally
        {
          if (stream1 != null)
            stream1.Close();
        }
        ++this.loadCnt_;
        // The first line is skipped. Each following line is "menuIndex&v0,v1,..." and fills one
        // row of a menu-by-food matrix. menu_ and food_ must therefore be loaded first, and a row
        // may hold at most food_.Length values.
        string[] strArray20 = kairo.unity.util.StringUtil.LoadStringArray(jarInflater, "compatibility.txt");
        data.Menu.COMPATIBILITY_MENUFOOD = JTool.MakeArray<int[][]>(new int[] { this.apdat_.menu_.Length, this.apdat_.food_.Length });
        for (int index1 = 1; index1 < strArray20.Length; ++index1)
        {
          string[] strArray18 = kairo.unity.util.StringUtil.Split(strArray20[index1], "&");
          int index2 = JInteger.ParseInt(strArray18[0]);
          string[] values = kairo.unity.util.StringUtil.Split(strArray18[1], ",");
          for (int index3 = 0; index3 < values.Length; ++index3)
            data.Menu.COMPATIBILITY_MENUFOOD[index2][index3] = JInteger.ParseInt(values[index3]);
        }
      }
      catch (Exception ex1)
      {
        kairo.unity.util.Log.Info(ex1);
        if (kairo.common.cfg.Config.PRINT)
          kairo.unity.util.Log.Info("■BootForm.java load() loadCnt_ = " + (object) this.loadCnt_, (Exception) null);
      }
      finally
      {
        if (jarInflater != null)
          jarInflater.Close();
      }
      try
      {
        // Each manager disposes its previous instance before replacement, so a repeated Load does
        // not keep two copies alive. The number passed to ReadRecord picks the record in store 1
        // for each resource set.
        if (this.apdat_.resCommanMapChip_ != null)
          this.apdat_.resCommanMapChip_.Dispose();
        this.apdat_.resCommanMapChip_ = new kairo.unity.ui.ResourceManager((string) null, (string) null, (string) null, (string) null, (string) null, (string) null, (string) null);
        this.apdat_.resCommanMapChip_.Load(RecordStore.ReadRecord(1, 8), 3);
        ++this.loadCnt_;
        if (this.apdat_.resHuman_ != null)
          this.apdat_.resHuman_.Dispose();
        this.apdat_.resHuman_ = new kairo.unity.ui.ResourceManager((string) null, (string) null, (string) null, (string) null, (string) null, (string) null, (string) null);
        this.apdat_.resHuman_.Load(RecordStore.ReadRecord(1, 1), 3);
        ++this.loadCnt_;
        if (this.apdat_.resCom_ != null)
          this.apdat_.resCom_.Dispose();
        this.apdat_.resCom_ = new kairo.unity.ui.ResourceManager((string) null, (string) null, (string) null, (string) null, (string) null, (string) null, (string) null);
        this.apdat_.resCom_.Load(RecordStore.ReadRecord(1, 3), 3);
        ++this.loadCnt_;
        if (this.apdat_.resGuestBody_ != null)
          this.apdat_.resGuestBody_.Dispose();
        this.apdat_.resGuestBody_ = new kairo.unity.ui.ResourceManager((string) null, (string) null, (string) null, (string) null, (string) null, (string) null, (string) null);
        this.apdat_.resGuestBody_.Load(RecordStore.ReadRecord(1, 5), 3);
        ++this.loadCnt_;
        if (this.apdat_.frmTitle_.resTitle_ != null)
          this.apdat_.frmTitle_.resTitle_.Dispose();
        this.apdat_.frmTitle_.resTitle_ = new kairo.unity.ui.ResourceManager((string) null, (string) null, (string) null, (string) null, (string) null, (string) null, (string) null);
        this.apdat_.frmTitle_.resTitle_.Load(RecordStore.ReadRecord(1, 6), 3);
        ++this.loadCnt_;
        if (this.apdat_.resFurniture_ != null)
          this.apdat_.resFurniture_.Dispose();
        this.apdat_.resFurniture_ = new kairo.unity.ui.ResourceManager((string) null, (string) null, (string) null, (string) null, (string) null, (string) null, (string) null);
        this.apdat_.resFurniture_.Load(RecordStore.ReadRecord(1, 7), 3);
        ++this.loadCnt_;
        if (this.apdat_.resArticle_ != null)
          this.apdat_.resArticle_.Dispose();
        this.apdat_.resArticle_ = new kairo.unity.ui.ResourceManager((string) null, (string) null, (string) null, (string) null, (string) null, (string) null, (string) null);
        this.apdat_.resArticle_.Load(RecordStore.ReadRecord(1, 9), 3);
        ++this.loadCnt_;
        if (this.apdat_.resMinigame_ != null)
          this.apdat_.resMinigame_.Dispose();
        this.apdat_.resMinigame_ = new kairo.unity.ui.ResourceManager((string) null, (string) null, (string) null, (string) null, (string) null, (string) null, (string) null);
        this.apdat_.resMinigame_.Load(RecordStore.ReadRecord(1, 10), 3);
        ++this.loadCnt_;
        if (this.apdat_.resArea_ != null)
          this.apdat_.resArea_.Dispose();
        this.apdat_.resArea_ = new kairo.unity.ui.ResourceManager((string) null, (string) null, (string) null, (string) null, (string) null, (string) null, (string) null);
        this.apdat_.resArea_.Load(RecordStore.ReadRecord(1, 11), 3);
        ++this.loadCnt_;
        if (this.apdat_.resChangeMapChip_ != null)
          this.apdat_.resChangeMapChip_.Dispose();
        this.apdat_.resChangeMapChip_ = new kairo.unity.ui.ResourceManager((string) null, (string) null, (string) null, (string) null, (string) null, (string) null, (string) null);
        this.apdat_.resChangeMapChip_.Load(RecordStore.ReadRecord(1, 12), 3);
        ++this.loadCnt_;
        long startTimeMs = JSystem.CurrentTimeMillis();
        if (this.apdat_.resSound_ != null)
          this.apdat_.resSound_.Dispose();
        // The sound bank is built on the UI thread. startTimeMs is reset inside the lambda so the
        // recorded time covers only that work. Slot 13 of RSFILENAMESS[1] is both the file loaded
        // and the label passed to RecordLoadTime.
        IApplication.GetCurrentApp().RunOnUiThread((ThreadStart) (() =>
        {
          startTimeMs = JSystem.CurrentTimeMillis();
          this.apdat_.resSound_ = new kairo.unity.ui.ResourceManager((string) null, (string) null, (string) null, (string) null, (string) null, (string) null, (string) null);
          this.apdat_.resSound_.Load(main.AppData.RSFILENAMESS[1][13], 3);
          ++this.loadCnt_;
          for (int index = 0; index < main.AppData.BGM.Length; ++index)
          {
            // Background music is set to loop with -1 and sound type 0; effects below get type 1.
            this.apdat_.resSound_.sound[main.AppData.BGM[index]].SetLoop(-1);
            this.apdat_.resSound_.sound[main.AppData.BGM[index]].SetSoundType(0);
          }
          for (int index = 0; index < main.AppData.SE.Length; ++index)
            this.apdat_.resSound_.sound[main.AppData.SE[index]].SetSoundType(1);
          this.RecordLoadTime(13, startTimeMs);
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
      byte[][] numArray = (byte[][]) null;
      int num1 = 0;
      bool flag = true;
      DataInputStream dataInputStream = (DataInputStream) null;
      try
      {
        // The file is a run of chunks, each a 4-byte length followed by that many bytes. For
        // example, 00 00 00 03 'a' 'b' 'c' gives one 3-byte chunk. An empty file gives a single
        // zero-length array. An exception before the result is built returns null.
        byte[] buf = Storage.Read(3, false, url);
        dataInputStream = new DataInputStream((InputStream) new ByteArrayInputStream(buf));
        int length2 = buf.Length;
        Vector vector = new Vector();
        while (num1 < length2)
        {
          int num2 = length2 - num1;
          if (flag)
          {
            num2 = dataInputStream.ReadInt();
            num1 += 4;
          }
          byte[] nums = new byte[num2];
          ((InputStream) dataInputStream).Read(nums);
          vector.AddElement((object) nums);
          num1 += nums.Length;
        }
        numArray = vector.Size() != 0 ? new byte[vector.Size()][] : JTool.MakeArray<byte[][]>(1, 0);
        for (int index = 0; index < vector.Size(); ++index)
          numArray[index] = (byte[]) vector.ElementAt(index);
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
            dataInputStream.Close();
          }
          catch (Exception)
          {
          }
        }
      }
      return numArray;
    }

    public override int GetTouchValue(int type, int index)
    {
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
      if (!offscreen.IsEmpty && !this.Active())
        return false;
      kairo.unity.graphics.MeshManager meshManager = g.GetMeshManager();
      meshManager.SetDepth(0, false);
      this.draw_back(g);
      // Tells Draw that the offscreen holds a rendered background.
      BootForm.isStartOffscreenDraw = true;
      return true;
    }

    private void GetLayoutMethod(out int width, out int height, out kairo.unity.ui.Image.Format format, out kairo.unity.ui.Image.Filter filterMode)
    {
      // The offscreen is sized to about 100/60 of the game view plus one pixel. For example, a
      // width of 240 gives 24000/60+1 = 401.
      width = this.view_.GetGameWidth() * 100 / 60 + 1;
      height = this.view_.GetGameHeight() * 100 / 60 + 1;
      format = Image.Format.RGBA8888;
      filterMode = Image.Filter.Nearest;
    }

    private void draw_back(kairo.unity.ui.Graphics g)
    {
      // 48 copies at a 5-pixel step start at x 0 through 235, spanning the 240-wide layout.
      for (int index = 0; index < 48; ++index)
        g.DrawImage(this.resLoad_.img[1], (float) (0 + index * 5), 0.0f);
    }

    private void RecordLoadTime(int res, long startTimeMs)
    {
      string str1 = main.AppData.RSFILENAMESS[1][res];
      long num = JSystem.CurrentTimeMillis() - startTimeMs;
      string str2 = num.ToString();
      string str3 = "ms";
      string[] strArray = new string[2]{ str1, str2 + str3 };
      this.loadElapsedTimeStrs_.Add(strArray);
    }

    private void DrawLoadTime(kairo.unity.ui.Graphics g)
    {
    }
  }
}
