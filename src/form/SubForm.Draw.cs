/*
 * Draws this form with the graphics origin shifted to centre a 240-pixel area inside a larger game
 * view, except when the first managed form is the game form and this form is a menu. Afterwards it
 * resets the origin and clears touch components within 500 ms of touchInvalidTime_.
 */
using System;
using kairo.unity.form;
using kairo.unity.ui;
using kairo.common.cfg;
using kairo.unity.util;
using surface;

using JSystem = java.lang.JSystem;

namespace form
{	
	public partial class SubForm : MyFormBase
	{
		public override void Draw(Graphics g)
		{
			int x_this = this.x_;
			int y_this = this.y_;
			
			if( view_.GetGameWidth() > 240 || view_.GetGameHeight() > 240 ) {
				
				FormBase form_this_ = formMan_.GetForm( 0 );
				int id_this = form_this_.GetId();
				
				if( id_this == main.AppData.FORMID_GAME && this.IsMenu() )
				{
					//ゲーム画面だけの時だけかという話
				} else {
					// A 320-wide view shifts x by (320 - 240) / 2 = 40.
					x_this += ( view_.GetGameWidth() - 240 ) / 2;
					y_this += ( view_.GetGameHeight() - 240 ) / 2;
				}
			}
			
			g.SetOrigin( x_this, y_this );
			
			try
			{
				this._draw(g);
				
				base.DrawEnExplainEf(g);
			}
			catch(Exception e)
			{
				if(Config.DEBUG_CMD)
				{
					Log.Info("■SubForm.java draw()でエラー発生 type_ = " + this.type_ + ", toString() = " + this.ToString(), e);
				}
				throw e;
			}
			finally
			{
				// This runs in finally, so the origin is reset even when drawing throws.
				g.SetOrigin(0, 0);
				
				
				//タッチ操作の対象外の時間があるか？
				if(this.touchInvalidTime_ != 0 &&
					(JSystem.CurrentTimeMillis() - this.touchInvalidTime_) < 500) {
					
					GameView.GetInstance().ClearTouchComponent();
				}
			}
		}
	}
}
