/*
 * Lazily created single form manager that runs at a target of 20 fps. Before each update it
 * compares the top form with the one seen last frame, so that a SubForm (id 4) can be given a wait
 * or a touch-blocking timestamp. It also counts update loops and runs an SDK quit call instead of
 * the default termination dialog when a flag asks for it.
 */
using UnityEngine;

using java.lang;
using java.io;


using main;

using kairo;

using kairo.unity.form;
using kairo.unity.util;
using kairo.unity.graphics;

using kairo.unity.app;


namespace form
{
			public class FormManager : FormManagerBase
			{
				private static FormManager instance_;

				private int lastTopFormId_;
				private int lastTopFormType_;
				private int lastTopFormChara_;

				internal FormManager()
				{
					SetTargetFps(20);

					lastTopFormId_ = -1;
					lastTopFormType_ = -1;
				}

				public static FormManager GetInstance()
				{
					if(instance_ == null){
						instance_ = new FormManager();
					}
					return instance_;
				}

				public int loopCounter_;

				public override void Resume()
				{
					base.Resume();
				}

				protected override void PreUpdate()
				{
					base.PreUpdate();
					FormBase topForm = GetTopForm();

					if (topForm.GetId() == 4) {
						SubForm sub = (SubForm)topForm;

						// A type-0 SubForm that stays on top while its humanCharaIndex_ changes
						// gets wait_ of 5.
						if (topForm.GetId () == lastTopFormId_
						     && sub.type_ == 0
						     && sub.type_ == lastTopFormType_
						     && sub.humanCharaIndex_ != lastTopFormChara_) {
							sub.wait_ = 5;
						}

						// A type-0 SubForm shown straight after form 2 gets a touch-invalid
						// timestamp.
						if (lastTopFormId_ == 2 && sub.type_ == 0) {//		直接sub表示したときのタッチ不相の罠
							sub.touchInvalidTime_ = JSystem.CurrentTimeMillis ();
						}

						lastTopFormType_ = sub.type_;
						lastTopFormChara_ = sub.humanCharaIndex_;
					}

					lastTopFormId_ = topForm.GetId ();
				}

				protected override void Updated()
				{
					main.AppData apdat=main.AppData.GetInstance();

					// Wraps to 0 once the count reaches int.MaxValue, so it never overflows.
					loopCounter_ = (loopCounter_ + 1) % int.MaxValue;

					//	スーパークラスを更新
					base.Updated();
				}

				protected override void PreDraw()
				{
					//	スーパークラスを更新
					base.PreDraw();
				}

				protected override void Drawn()
				{
					base.Drawn();
				}

				protected override bool DoTerminationDialog()
				{
					Debug.LogWarning("DoTerminationDialog");
					// When the flag is set, it returns false after the SDK quit call and skips the
					// base dialog.
					if ( GameDefines.B_NeedCallSDKQuit ) {

						TalkingDataGA.DoSDKCallQuit();

						return false;
					}

					return base.DoTerminationDialog();
				}

			}
		}
