/*
 * Keeps one camera position and one cursor position per store map, moves them each frame from
 * arrow keys, touch-drag inertia or a followed human, and clamps both to the current map's camera
 * rectangle. Each frame it also hit-tests the cursor against humans and placement spots and opens
 * a sub form when select is pulsed. The static converters map between global map coordinates,
 * isometric screen coordinates, tile addresses with sub-cells, and draw coordinates. They share
 * the static pos, the DRAW_* values and scratch buffers, so SetDrawCenter must run before any
 * camera conversion, and each scratch-based result must be read before the next conversion
 * overwrites it.
 */
using kairo.unity.ui;
using kairo.unity.m3d4.util3d;
using kairo.common.cfg;
using main;
using data;
using form;
using java.lang;

namespace game {
	/// <summary>
	/// Singleton obtained through GetInstance. The positions and converters are static, so
	/// conversions work without the instance but still read the live camera pos.
	/// </summary>
	public class Camera {
		public AppData apdat_;
		public Canvas canvas_;
		/// <summary>
		/// Created lazily on the first GetInstance call, because the constructor is private.
		/// </summary>
		private static Camera instance;
		
		/// <summary>
		/// Holds one of the STATE_ constants and is read by Update_move, Draw1 and Draw2. Nothing
		/// in Update_move handles STATE_AUTO_FOCUS, so in that state the camera only moves through
		/// Update_autoFocus.
		/// </summary>
		public int state;
		public Human follow_human;
		public SetMath follow_setMath;
		
		/// <summary>
		/// pos, cursor_pos and old_pos point at entries of the per-map arrays, selected by
		/// ChangeMap. Writing through them therefore updates that map's saved camera.
		/// </summary>
		public static Vector3D pos;
		public static Vector3D[] poss;
		public static Vector3D old_pos;
		public static Vector3D[] old_poss;
		/// <summary>
		/// v and a are velocity and acceleration. Update_normal overwrites them each frame;
		/// SetAutoFocusMode and Update_autoFocus use them for timed glides.
		/// </summary>
		public Vector3D v;
		public Vector3D a;
		public static int[] camera_spos;
		public static Vector3D camera_gpos;
		public static int[] camera_address;
		public static Vector3D camera_goalGPos;
		public int limit_left;
		public int limit_right;
		public int limit_top;
		public int limit_bottom;
		
		/// <summary>
		/// When false, SetCameraRect returns early, so neither pos nor the cursor is clamped.
		/// </summary>
		public static bool CAMERA_LIMIT = true;
		/// <summary>
		/// The map's screen rectangle is centred on the origin: 600x300 gives left -300, right 300,
		/// top 150 and bottom -150 (y grows upward). These initialisers run once, so SetMapPosData
		/// must be called after W or H changes.
		/// </summary>
		public static int MAP_SCREEN_W = 600;
		public static int MAP_SCREEN_H = 300;
		public static int MAP_SCREEN_LEFT = -MAP_SCREEN_W/2;
		public static int MAP_SCREEN_RIGHT = MAP_SCREEN_LEFT + MAP_SCREEN_W;
		public static int MAP_SCREEN_TOP = MAP_SCREEN_H/2;
		public static int MAP_SCREEN_BOTTOM = MAP_SCREEN_TOP - MAP_SCREEN_H;
		
		/// <summary>
		/// The game field is the map plus the 120/100 FIELD_OFFSET margins on each side: 840x500,
		/// so left -420, right 420, top 250 and bottom -250.
		/// </summary>
		public static float GAMEFIELD_SCREEN_W = MAP_SCREEN_W + 240;
		public static float GAMEFIELD_SCREEN_H = MAP_SCREEN_H + 200;
		public static float GAMEFIELD_SCREEN_LEFT = -GAMEFIELD_SCREEN_W/2;
		
		public static float GAMEFIELD_SCREEN_RIGHT = GAMEFIELD_SCREEN_LEFT + GAMEFIELD_SCREEN_W;
		public static float GAMEFIELD_SCREEN_TOP = GAMEFIELD_SCREEN_H/2;
		public static float GAMEFIELD_SCREEN_BOTTOM = GAMEFIELD_SCREEN_TOP - GAMEFIELD_SCREEN_H;
		
		/// <summary>
		/// Set by the constructor by scaling the map's global size by the field-to-map ratio, for
		/// example 20000*840/600 = 28000 wide.
		/// </summary>
		public static float GAMEFIELD_GLOBAL_W;
		public static float GAMEFIELD_GLOBAL_H;
		public static float GAMEFIELD_GLOBAL_LEFT;
		public static float GAMEFIELD_GLOBAL_RIGHT;
		public static float GAMEFIELD_GLOBAL_TOP;
		public static float GAMEFIELD_GLOBAL_BOTTOM;
		
		
		/// <summary>
		/// Written only by SetDrawCenter and read by every ConvertScreenToCamera variant to place
		/// pos at the centre of the view.
		/// </summary>
		public static int DRAW_CENTER_X = 0;
		public static int DRAW_CENTER_Y = 0;
		public static int DRAW_VIEW_X = 0;
		public static int DRAW_VIEW_Y = 0;
		public static int DRAW_VIEW_W = 0;
		public static int DRAW_VIEW_H = 0;
		
		
		/// <summary>
		/// Counts consecutive frames of key movement. Update_normal uses it to choose between three
		/// speed tiers and resets it when no key is held.
		/// </summary>
		private int cursorPressCnt_;
		
		public static Vector3D cursor_pos;
		public Vector3D[] cursor_poss;
		public Vector3D old_cursorPos;
		public int[] cursor_address = new int[2];
		public int[] cursor_cell = new int[2];
		public int cursor_cellId;
		/// <summary>
		/// Frames left before the cursor and markers stop drawing. Movement refills it to
		/// NOTDISP_MAX, each update frame decrements it, and at 0 Draw1, Draw2 and DrawCursor
		/// return immediately.
		/// </summary>
		public int notDisp_cnt;
		
		public static int NOTDISP_MAX = 60;
		
		/// <summary>
		/// Side length of the square around cursor_pos that ChHitHuman tests against each human's
		/// rectangle; Draw2 outlines it when FLG_DISPHITRECT is 1.
		/// </summary>
		public static int CAMERA_R_W = 6;
		public static int FLG_DISPHITRECT = 0;
		
		/// <summary>
		/// Single-bit key masks passed to CheckKeyState and CheckKeyPulse: bits 16 to 20 for left,
		/// up, right, down and select.
		/// </summary>
		private const int KEY_LEFT_PRESSED = 65536;
		private const int KEY_UP_PRESSED = 131072;
		private const int KEY_RIGHT_PRESSED = 262144;
		private const int KEY_DOWN_PRESSED = 524288;
		private const int KEY_SELECT_PRESSED = 1048576;

		private int[] CURSOR_LIMIT_OFF = new int[]{0, 5, 0, -5};
		public Vector3D limit_pos_lt = new Vector3D();
		public Vector3D limit_pos_rb = new Vector3D();
		public Vector3D limit_pos_base = new Vector3D();
		
		/// <summary>
		/// Frame count passed to GameUtil.SetVStop/SetAStop when an auto-focus glide is planned.
		/// </summary>
		public int TIME_AUTOFOCUS = 12;
		public int cnt_autoFocus;
		public static Vector3D CAMERA_BASE_GPOS = new Vector3D();
		public static Vector3D CAMERA_ADS_GPOS = new Vector3D();

		public int cursorCnt_;
		
		public bool flg_disp = true;

		internal int[] ch_sPos = new int[2];
		internal int[] disp_pos = new int[2];
		
		/// <summary>
		/// A static list reused by every ChHitHuman call. It is emptied at the start of the call
		/// and keeps the sorted hits until the next call.
		/// </summary>
		private static java.util.Vector hitList = new java.util.Vector();
		
		public static Vector3D staticRender_cameraPos_ = new Vector3D();
		
		/// <summary>
		/// Shared scratch for ConvertGlobalToCamera and its staticRender variant. Each call
		/// overwrites it.
		/// </summary>
		public static Vector3D temp = new Vector3D();
		
		/// <summary>
		/// Per-converter scratch arrays, so the chained conversions allocate nothing per call.
		/// </summary>
		public static int[] convertScreenToCamera2_tmp = new int[2];
		private static int[] temp_spos = new int[2];
		private static int[] temp_screen_pos = new int[2];
		private static int[] temp_convertGlobalToAddress = new int[2];
		private static int[] temp_cursorSPos = new int[2];
		private static int[] temp_cpos = new int[2];
		
		public const int STATE_NORMAL = 0;
		public const int STATE_FOLLOW = 1;
		public const int STATE_AUTO_FOCUS = 2;
		
		/// <summary>
		/// Global map space spans -10000..10000 on x and z. MAP_GLOBAL_Z_ELEVATOR evaluates to
		/// 96*6/5 = 115.2.
		/// </summary>
		public const float MAP_GLOBAL_W = 20000;
		public const float MAP_GLOBAL_H = 20000;
		public const float MAP_GLOBAL_LEFT = -10000;
		public const float MAP_GLOBAL_RIGHT = 10000;
		public const float MAP_GLOBAL_TOP = 10000;
		public const float MAP_GLOBAL_BOTTOM = -10000;
		public const float MAP_GLOBAL_Z_DIS = 96;
		public const float MAP_GLOBAL_Z_ELEVATOR = MAP_GLOBAL_Z_DIS * 6 / 5;
		
		//カメラの移動可能領域（対マップフィールド）
		//この値だけカメラを移動できる用にズラしてくれます。
		public const int FIELD_OFFSET_W = 120;
		/// <summary>
		/// FIELD_OFFSET_W is the margin on both axes in SetCameraRect's pos clamp. FIELD_OFFSET_H
		/// also acts as the 100 in the scale percentage there and in SetCursorAddress.
		/// </summary>
		public const int FIELD_OFFSET_H = 100;
		
		/// <summary>
		/// Init runs first; the global field size is then derived from the map's global size by the
		/// screen field/map ratio. For example, height is 20000*500/300 ≈ 33333.3, giving top ≈
		/// 16666.7 and bottom ≈ -16666.7.
		/// </summary>
		private Camera() {
			apdat_ = AppData.GetInstance();
			canvas_ = Canvas.GetInstance();
			Init();
			GAMEFIELD_GLOBAL_W = MAP_GLOBAL_W * GAMEFIELD_SCREEN_W / MAP_SCREEN_W;
			GAMEFIELD_GLOBAL_H = MAP_GLOBAL_H * GAMEFIELD_SCREEN_H / MAP_SCREEN_H;
			GAMEFIELD_GLOBAL_LEFT  = -GAMEFIELD_GLOBAL_W/2;
			GAMEFIELD_GLOBAL_RIGHT = GAMEFIELD_GLOBAL_LEFT + GAMEFIELD_GLOBAL_W;
			GAMEFIELD_GLOBAL_TOP    = GAMEFIELD_GLOBAL_H/2;
			GAMEFIELD_GLOBAL_BOTTOM = GAMEFIELD_GLOBAL_TOP  - GAMEFIELD_GLOBAL_H;
		}
		
		public static Camera GetInstance() {
			if(instance == null) {
				instance = new Camera();
			}
			return instance;
		}
		
		/// <summary>
		/// Allocates three slots per map for camera, cursor and previous position, with pos and
		/// old_pos pointing at slot 0. It resets to the origin in STATE_NORMAL with no follow
		/// target and sets notDisp_cnt to full so the cursor shows immediately.
		/// </summary>
		public void Init () {
			poss = new Vector3D[3];
			cursor_poss = new Vector3D[3];
			old_poss = new Vector3D[3];
			for(int i = 0; i < 3; i++) {
				poss[i] = new Vector3D();
				cursor_poss[i] = new Vector3D();
				old_poss[i] = new Vector3D();
			}
			
			pos = poss[0];
			cursor_pos = cursor_poss[0];
			old_pos = old_poss[0];
			v = new Vector3D();
			a = new Vector3D();
			
			cursor_pos = new Vector3D();
			old_cursorPos = new Vector3D();
			camera_spos = new int[2];
			camera_gpos = new Vector3D();
			camera_address = new int[2];
			camera_goalGPos = new Vector3D();

			pos.Set(0, 0, 0);
			cursor_pos.Set(0, 0, 0);
			
			notDisp_cnt = NOTDISP_MAX;
			
			state = STATE_NORMAL;
			follow_human = null;
			follow_setMath = null;
			
			SetCameraLimitData();
		}

		/// <summary>
		/// next_mapId must be 0, 1 or 2 because the arrays hold three entries. It switches the
		/// static references only, so each map resumes where its camera was left.
		/// </summary>
		public void ChangeMap(int next_mapId) {
			pos = poss[next_mapId];
			cursor_pos = cursor_poss[next_mapId];
			old_pos = old_poss[next_mapId];
		}

		/// <summary>
		/// Per-frame entry. In debug builds the test controller can take over, and the camera then
		/// skips its update for that frame. Each state updates position first, then reads keys, so
		/// hit-tests use this frame's cursor.
		/// </summary>
		public void Update_move() {
			if (Config.DEBUG_CMD) {
				if(apdat_.test_.Ch_mode()) {
					apdat_.test_.Update();
					return;
				}

				if (true == apdat_.test_.flg_control) return;
			}
			
			if(state == STATE_NORMAL) {
				Update_normal();
				ChKey_normal();
			}
			else if(state == STATE_FOLLOW) {
				Update_follow();
				ChKey_follow();
			}
			else if(state == STATE_AUTO_FOCUS) {
			}
		}
		
		/// <summary>
		/// Moves the cursor from arrow keys or touch inertia, makes pos follow it, clamps both,
		/// then recomputes the tile under the cursor.
		/// </summary>
		public void Update_normal() {
			a.Set(0, 0, 0);
			v.Set(0, 0, 0);
			int x = 0;
			int z = 0;
			int pixel;
			int speed2;
			
			// Speed tiers by hold length: frames 0-3 move 3 px, 4-20 move 6 px, and after that 12
			// px. Diagonals use 4, 8 or 10 instead.
			if(cursorPressCnt_ <= 3) {
				pixel = 3;
				speed2 = 4;
			}
			else if(cursorPressCnt_ <= 20) {
				pixel = 6;
				speed2 = 8;
			}
			else {
				pixel = 12;
				speed2 = 10;
			}
			
			bool flg_up    = canvas_.CheckKeyState(KEY_UP_PRESSED);
			bool flg_down  = canvas_.CheckKeyState(KEY_DOWN_PRESSED);
			bool flg_left  = canvas_.CheckKeyState(KEY_LEFT_PRESSED);
			bool flg_right = canvas_.CheckKeyState(KEY_RIGHT_PRESSED);
			
			// Diagonals move twice as far horizontally as vertically, matching the 2:1 isometric
			// tiles (60 wide, 30 tall in the address math). For example, a long hold of right+up
			// gives x=10, z=5. Single directions use the full pixel step on one axis.
			if     (flg_right && flg_up    != false)  { x =  speed2/1; z =  speed2/2; }
			else if(flg_right && flg_down  != false)  { x =  speed2/1; z = -speed2/2; }
			else if(flg_left  && flg_up    != false)  { x = -speed2/1; z =  speed2/2; }
			else if(flg_left  && flg_down  != false)  { x = -speed2/1; z = -speed2/2; }
			else if(flg_up)     { z =  pixel; }
			else if(flg_down)   { z = -pixel; }
			else if(flg_right)  { x =  pixel; }
			else if(flg_left)   { x = -pixel; }
			
			// The z value goes into the y slot because screen y is the vertical axis here.
			v.Set(x, z, 0);
			cursor_pos.Add(v);
			
			// With no key held, touch-drag inertia is applied instead. The speed is divided by
			// 1.75 each frame and snapped to 0 below 0.5, while the fractions accumulate in
			// touchCameraDecimal so only whole pixels move the cursor. Starting at x speed 7, the
			// moves are 7, 4, 2, 1, 1, and then it stops.
			if(x == 0 && z == 0) {
				cursorPressCnt_ = 0;
				Vector3D touchCameraSpeed = apdat_.frmGame_.touchCameraSpeed_;
				Vector3D touchCameraDecimal = apdat_.frmGame_.touchCameraDecimal_;
				kairo.unity.util.FastVector touchCameraPoint = apdat_.frmGame_.touchCameraPoint_;
				bool flg_touchDragCamera = apdat_.frmGame_.touchDragCamera_;
				bool flg_touchBuildDrag = apdat_.frmGame_.touchBuildDrag_;
				
				if(touchCameraSpeed.x_ != 0 || touchCameraSpeed.z_ != 0) {
					touchCameraDecimal.Add(touchCameraSpeed);
					touchCameraSpeed.Set(touchCameraSpeed.x_/1.75f, touchCameraSpeed.y_/1.75f, touchCameraSpeed.z_/1.75f);
					if(JMath.Abs(touchCameraSpeed.x_) < 0.5f) touchCameraSpeed.x_ = 0;
					if(JMath.Abs(touchCameraSpeed.z_) < 0.5f) touchCameraSpeed.z_ = 0;
					
					x = (int)touchCameraDecimal.x_;
					z = (int)touchCameraDecimal.z_;
					touchCameraDecimal.Add(-x, 0, -z);
					// Touch z is subtracted, so the touch vertical axis runs opposite to screen y.
					cursor_pos.Add(x, -z, 0);
					
					cursorPressCnt_++;
					pos.Set(cursor_pos);
					
					// When inertia ends, the cursor is shown again for the full time. While it is
					// still gliding in frame state 0, the counter is set to 0 to hide the cursor.
					if(touchCameraSpeed.GetX() == 0 && touchCameraSpeed.GetZ() == 0) {
						apdat_.camera.notDisp_cnt = NOTDISP_MAX;
					}
					else {
						if(apdat_.frmGame_.state_ == 0) {
							apdat_.camera.notDisp_cnt = 0;
						}
					}
				}
			}
			else {
				// A key press shows the cursor and moves pos directly onto the cursor;
				// SetCameraRect then pulls pos back inside the map limits.
				cursorPressCnt_++;
				flg_disp = true;
				notDisp_cnt = NOTDISP_MAX;
				pos.Set(cursor_pos);
			}

			
			// Clamping must happen before the address lookup so cursor_address describes the
			// clamped position.
			SetCameraRect();
			SetCursorAddress(apdat_.GetNowStoreIndex());
			
			// The decrement runs after any refill, so a moving frame leaves 59.
			if(notDisp_cnt > 0)
				notDisp_cnt--;
		}
		
		/// <summary>
		/// Centres pos and the cursor on the followed human's screen position. It does nothing when
		/// there is no target or the target is a clerk at work, leaving the camera where it was.
		/// </summary>
		public void Update_follow () {
			if(follow_human == null) {
				return;
			}
			
			if(follow_human.job == Human.JOB_CLERK) {
				return;
			}
			
			pos.x_ = follow_human.screen_pos[0];
			pos.y_ = follow_human.screen_pos[1];
			cursor_pos.x_ = pos.x_;
			cursor_pos.y_ = pos.y_;
			SetCameraRect();
			
			SetCursorAddress(apdat_.GetNowStoreIndex());
			if(notDisp_cnt > 0)
				notDisp_cnt--;
		}
		
		/// <summary>
		/// Advances one frame of a glide planned by SetAutoFocusMode: v += a, cursor += v, and pos
		/// copies the cursor. It never advances cnt_autoFocus or changes state, so the caller
		/// decides when the glide ends.
		/// </summary>
		public void Update_autoFocus () {
			old_pos.Set(pos);
			old_cursorPos.Set(cursor_pos);
			
			v.Add(a);
			cursor_pos.Add(v);
			pos.Set(cursor_pos);
			SetCameraRect();
			
			if(cursor_pos.x_ != old_cursorPos.x_
			|| cursor_pos.y_ != old_cursorPos.y_)
				notDisp_cnt = NOTDISP_MAX;
			
			if(notDisp_cnt > 0)
				notDisp_cnt--;
		}

		/// <summary>
		/// The current store's map is looked up before the CAMERA_LIMIT check, so a bad store index
		/// still fails when limits are off.
		/// </summary>
		public void SetCameraRect() {
			Map map = apdat_.GetMaps()[apdat_.GetNowStoreIndex()];
			
			if(CAMERA_LIMIT == false) {
				return ;
			}
			
			// pos is kept inside the map's camera rectangle shrunk by 120 on every side. With
			// camera_leftX -500 and camera_w 1000, x stays in -380..380. If the rectangle is
			// narrower than 240, the upper bound is applied last and wins.
			if(pos.x_ < map.camera_leftX + FIELD_OFFSET_W)               pos.x_ = map.camera_leftX + FIELD_OFFSET_W;
			if(pos.x_ > map.camera_leftX + map.camera_w - FIELD_OFFSET_W)  pos.x_ = map.camera_leftX + map.camera_w - FIELD_OFFSET_W;
			if(pos.y_ < map.camera_topY - map.camera_h + FIELD_OFFSET_W) pos.y_ = map.camera_topY - map.camera_h + FIELD_OFFSET_W;
			if(pos.y_ > map.camera_topY - FIELD_OFFSET_W)              pos.y_ = map.camera_topY - FIELD_OFFSET_W;
			
			surface.GameView view = surface.GameView.GetInstance();
			// The half view in map pixels is the half width scaled by 100/scale_, using integer
			// math. A 960-wide view at scale 200 gives 480*100/200 = 240, so the cursor stays
			// within pos.x ±240. The top bound is reduced further by GameForm.VIEW_Y.
			int center_w = view.GetGameWidth()  / 2 * FIELD_OFFSET_H / apdat_.frmGame_.scale_;
			int center_h = view.GetGameHeight() / 2 * FIELD_OFFSET_H / apdat_.frmGame_.scale_;
			
			if(cursor_pos.x_ < pos.x_ - center_w) cursor_pos.x_ = pos.x_ - center_w;
			if(cursor_pos.x_ > pos.x_ + center_w) cursor_pos.x_ = pos.x_ + center_w;
			if(cursor_pos.y_ < pos.y_ - center_h) cursor_pos.y_ = pos.y_ - center_h;
			if(cursor_pos.y_ > pos.y_ + (center_h - GameForm.VIEW_Y)) cursor_pos.y_ = pos.y_ + (center_h - GameForm.VIEW_Y);
		}
		
		/// <summary>
		/// Clears the follow target if it has left the current store or an arrow key is held, then
		/// re-picks a target through Collision. Select then opens sub form 24 (customer) or 27
		/// (clerk) for the target. With no target, it opens 48 for an empty placement spot or 47
		/// for one with furniture.
		/// </summary>
		public void ChKey_normal() {
			java.util.Vector human_v  = apdat_.hm.GetHumans_s(apdat_.GetNowStoreIndex());
			java.util.Vector clerk_v  = apdat_.hm.GetClerks_s(apdat_.GetNowStoreIndex());

			//----選択中の人がこの店にいないなら解除
			if(follow_human != null && human_v.IndexOf(follow_human) == -1 && clerk_v.IndexOf(follow_human) == -1) {
				follow_human = null;
				ChangeState(STATE_NORMAL);
			}
			
			//----方向キー入力時
			if(canvas_.CheckKeyState(KEY_UP_PRESSED) || canvas_.CheckKeyState(KEY_DOWN_PRESSED) || canvas_.CheckKeyState(KEY_LEFT_PRESSED) || canvas_.CheckKeyState(KEY_RIGHT_PRESSED)) {
				follow_human = null;
				ChangeState(STATE_NORMAL);
			}
			
			
			// Collision overwrites follow_human with whatever is under the cursor, so in normal
			// state the target is always the current hit.
			Collision();
			
			if(follow_human != null) {
				if(canvas_.CheckKeyPulse(KEY_SELECT_PRESSED)) {
					if(follow_human.job_info == Human.JOB_INFO_CUSTOMER) {
						SubForm form = new SubForm(24);
						// The index is the customer's position in the current store's human list,
						// and it is -1 if the customer is not in it.
						form.human_index = human_v.IndexOf(follow_human);
						form.human_job = follow_human.job;
						apdat_.frmGame_.Push(form);
					}
					else {
						SubForm form = new SubForm(27);
						form.clerkData_index = follow_human.data_index;
						apdat_.frmGame_.Push(form);
					}
				}
			}
			else {
				//何にも触れていない状態での決定ボタンでのデリート処理等
				Map map = apdat_.GetMaps()[apdat_.GetNowStoreIndex()];
				int set_math_index = map.ChInSetMath();

				// Select acts only when the cursor address is inside the map and a spot was found;
				// spots in state 11 are ignored.
				if(canvas_.CheckKeyPulse(KEY_SELECT_PRESSED) && 
				   map.ChInMap(apdat_.camera.cursor_address) && 
					set_math_index != -1) {
					SetMath set_math = map.setmath_node[set_math_index];
					if(set_math.state == 11) {
					}
					else {
						if(set_math.furniture_set == null) {
							apdat_.frmGame_.selectSetMath_id = set_math_index;
							
							SubForm form = new SubForm(48);
							form.setMath_index = set_math_index;
							apdat_.frmGame_.Push(form);
						}else{
							apdat_.frmGame_.selectSetMath_id = set_math_index;

							SubForm form = new SubForm(47);
							form.setMath_index = set_math_index;
							apdat_.frmGame_.Push(form);
						}
					}

				}
			}
		}
		
		/// <summary>
		/// Humans take priority. On a human hit, follow_setMath stays null and the debug
		/// registration is skipped.
		/// </summary>
		public void Collision() {
			java.util.Vector human_v = apdat_.hm.GetHumans_s(apdat_.GetNowStoreIndex());
			java.util.Vector clerk_v = apdat_.hm.GetClerks_s(apdat_.GetNowStoreIndex());

			follow_setMath = null;
				
			//----当たり判定（人間側）
			follow_human = ChHitHuman();
			if(follow_human != null) {
				return;
			}
			
			//----当たり判定（場所側）
			Map map = apdat_.GetMaps()[apdat_.GetNowStoreIndex()];
			int set_math_index = map.ChInSetMath();
			if(set_math_index != -1) {
				
				//--消去時に何も表示されないの防止のための処理--
				if(flg_disp && apdat_.camera.notDisp_cnt != 0) {
					map.setmath_node[set_math_index].flg_disp = true;
				}
				
				follow_setMath = map.setmath_node[set_math_index];
			}
			
			if (Config.DEBUG_CMD) {
				apdat_.test_.Proc_regist(set_math_index);
			}
		}
		
		/// <summary>
		/// Collects customers, then clerks, whose rectangle overlaps the cursor square. Each
		/// rectangle is enlarged by 16x14 and its top edge is passed as y, because y grows upward.
		/// It returns the hit nearest the cursor or null. As a side effect, it writes the distance
		/// into each hit Human's temp_dis.
		/// </summary>
		public Human ChHitHuman() {
			if(hitList.Size() >0) {
				hitList.RemoveAllElements();
			}
			
			java.util.Vector human_v  = apdat_.hm.GetHumans_s(apdat_.GetNowStoreIndex());
			java.util.Vector clerk_v  = apdat_.hm.GetClerks_s(apdat_.GetNowStoreIndex());
			int r_w = 16;
			int r_h = 14;
			int center_x = (int)cursor_pos.x_;
			int center_y = (int)cursor_pos.y_;
			int temp_center_x = 0;
			int temp_center_y = 0;
			
			for(int i = 0; i < human_v.Size(); i++) {
				Human human = (Human)human_v.ElementAt(i);
				
				// The body point is screen_pos plus the per-pose body offset; its distance to the
				// cursor is measured after adding REP_SIZE_Z.
				ch_sPos[0] = human.screen_pos[0] + Human.body_off[human.GetSeb()][0];
				ch_sPos[1] = human.screen_pos[1] + Human.body_off[human.GetSeb()][1];
				
				if(GameUtil.ChRectHitRect(
						ch_sPos[0] - Human.REP_SIZE_W/2 - r_w/2, ch_sPos[1] + Human.REP_SIZE_Z + Human.REP_SIZE_H/2 + r_h/2, Human.REP_SIZE_W + r_w, Human.REP_SIZE_H + r_h, 
						(int)cursor_pos.x_ - CAMERA_R_W/2, (int)cursor_pos.y_ + CAMERA_R_W/2, CAMERA_R_W, CAMERA_R_W, 
						true)) {
					temp_center_x = ch_sPos[0];
					temp_center_y = ch_sPos[1] + Human.REP_SIZE_Z;
					float temp_dis = (float)java.lang.JMath.Sqrt( (double)((center_x - temp_center_x)*(center_x - temp_center_x) + (center_y - temp_center_y)*(center_y- temp_center_y)) );
					human.temp_dis = temp_dis;
					hitList.AddElement(human);
				}
			}
			
			for(int i = 0; i < clerk_v.Size(); i++) {
				Human human = (Human)clerk_v.ElementAt(i);
				
				ch_sPos[0] = human.screen_pos[0] + Human.body_off[human.GetSeb()][0];
				ch_sPos[1] = human.screen_pos[1] + Human.body_off[human.GetSeb()][1];
				
				if(GameUtil.ChRectHitRect(
						ch_sPos[0] - Human.REP_SIZE_W/2 - r_w/2, ch_sPos[1] + Human.REP_SIZE_Z + Human.REP_SIZE_H/2 + r_h/2, Human.REP_SIZE_W + r_w, Human.REP_SIZE_H + r_h, 
						(int)cursor_pos.x_ - CAMERA_R_W/2, (int)cursor_pos.y_ + CAMERA_R_W/2, CAMERA_R_W, CAMERA_R_W, 
						true)) {
					temp_center_x = ch_sPos[0];
					temp_center_y = ch_sPos[1] + Human.REP_SIZE_Z;
					float temp_dis = (float)java.lang.JMath.Sqrt( (double)((center_x - temp_center_x)*(center_x - temp_center_x) + (center_y - temp_center_y)*(center_y- temp_center_y)) );
					human.temp_dis = temp_dis;
					hitList.AddElement(human);
				}
			}
			
			//-----距離が近い順に並び変える-----
			for(int i = 0; i < hitList.Size() - 1; ++i) {
				for(int j = hitList.Size() - 1; j > i; --j) {
					Human human1 = (Human)hitList.ElementAt(i);
					Human human2 = (Human)hitList.ElementAt(j);

					if(human2.temp_dis < human1.temp_dis) {
						hitList.SetElementAt(human2,i);
						hitList.SetElementAt(human1,j);
					}
				}
			}
			
			if(hitList.Size() > 0) {
				return (Human)hitList.ElementAt(0);
			}
			
			return null;
		}
		
		/// <summary>
		/// Unlike ChKey_normal, it runs no Collision, so the target stays until an arrow key is
		/// held or it leaves the store.
		/// </summary>
		public void ChKey_follow() {
			
			//----方向キー入力時
			if(canvas_.CheckKeyState(KEY_UP_PRESSED) || canvas_.CheckKeyState(KEY_DOWN_PRESSED) || canvas_.CheckKeyState(KEY_LEFT_PRESSED) || canvas_.CheckKeyState(KEY_RIGHT_PRESSED)) {
				follow_human = null;
				ChangeState(STATE_NORMAL);
			}
			
			java.util.Vector human_v  = apdat_.hm.GetHumans_s(apdat_.GetNowStoreIndex());
			java.util.Vector clerk_v  = apdat_.hm.GetClerks_s(apdat_.GetNowStoreIndex());

			//----選択中の人がこの店にいないなら解除
			if(follow_human != null && human_v.IndexOf(follow_human) == -1 && clerk_v.IndexOf(follow_human) == -1) {
				follow_human = null;
				ChangeState(STATE_NORMAL);
			}
			
			if(follow_human != null) {
				if(canvas_.CheckKeyPulse(KEY_SELECT_PRESSED)) {
					if(follow_human.job_info == Human.JOB_INFO_CUSTOMER) {
						SubForm form = new SubForm(24);
						// The customer index is taken from the list of the store the human belongs
						// to (map_id), not from the current store.
						java.util.Vector human_v2 = apdat_.hm.GetHumans_s(follow_human.map_id);
						form.human_index = human_v2.IndexOf(follow_human);
						form.human_job = follow_human.job;
						apdat_.frmGame_.Push(form);
					}
					else {
						SubForm form = new SubForm(27);
						form.clerkData_index = follow_human.data_index;
						apdat_.frmGame_.Push(form);
					}
				}
			}
		}
		
		/// <summary>
		/// For a clerk target at work, draws an energy frame 1+p_energy_*3 px wide, centred over
		/// the clerk, and fills it with now_energy_/10000*3 px. For example, p_energy_ 10 gives 31
		/// px, and now_energy_ 73000 fills 21 px. Both come from regions of img[50].
		/// </summary>
		public void Draw1(kairo.unity.ui.Graphics g) {
			if(notDisp_cnt == 0) {
				return;
			}
			
			if(apdat_.frmGame_.IsTopFormMain() == false) {
				return;
			}

			ConvertScreenToCamera(cursor_pos, disp_pos);
			
			if(state == STATE_NORMAL || state == STATE_FOLLOW) {
				if(follow_human != null) {
					// Overwrites the cursor result computed just above, so the bar is placed at
					// the human, not the cursor.
					ConvertScreenToCamera(follow_human.screen_pos, disp_pos);
					if (follow_human.job == Human.JOB_CLERK) {//勤時
						ClerkData clerk = apdat_.clerkData_[follow_human.data_index];
						int max_energy = clerk.p_energy_;
						int max_pixel = 1+max_energy * 3;
						g.DrawImage(apdat_.resCom_.img[50], (float)(disp_pos[0] - max_pixel/2), (float)(disp_pos[1] - data.PlayerData.EFF_GETENE_INITY), 0, 0, max_pixel, 5);
						
						int now_pixel = clerk.now_energy_/10000;
						g.DrawImage(apdat_.resCom_.img[50], (float)(disp_pos[0] - max_pixel/2 + 1), (float)(disp_pos[1] - data.PlayerData.EFF_GETENE_INITY + 1), 1, 5, now_pixel*3, 3);
					}
				}
			}
		}
		
		/// <summary>
		/// Draws the optional cursor hit square and, in normal or follow state, a marker from
		/// img[56] offset (-4,-39) from the target's draw position.
		/// </summary>
		public void Draw2(kairo.unity.ui.Graphics g) {
			if(notDisp_cnt == 0) {
				return;
			}
			
			if(apdat_.frmGame_.IsTopFormMain() == false) {
				return;
			}
			
			ConvertScreenToCamera(cursor_pos, disp_pos);
			
			if(FLG_DISPHITRECT == 1) {
				g.SetColor(Graphics.GetColorOfRGB(255, 255, 0));
				g.DrawRect(disp_pos[0] - CAMERA_R_W/2, disp_pos[1] - CAMERA_R_W/2, CAMERA_R_W, CAMERA_R_W);
			}

			if(state == STATE_NORMAL)
			{
				if(follow_human != null) {
					ConvertScreenToCamera(follow_human.screen_pos, disp_pos);
					g.DrawImage(apdat_.resCom_.img[56], disp_pos[0] - 4, disp_pos[1] - 39);
				}
			}
				
			else if(state == STATE_FOLLOW)
			{
				if(follow_human != null) {
					ConvertScreenToCamera(follow_human.screen_pos, disp_pos);
					g.DrawImage(apdat_.resCom_.img[56], disp_pos[0] - 4, disp_pos[1] - 39);
				}
			}
		}
		
		//------座標変換系------------------------------------
		//全体マップの座標からスクリーン座標に変換する
		public static void ConvertGlobalToScreen(Vector3D global_pos, Vector3D screen_pos) {
			// This reduces to x = 0.015*(gx+gz) and y = 0.0075*(gz-gx), an isometric projection in
			// which global y is ignored. For example, global (10000,0,0) becomes screen (150,-75).
			float temp_x = (global_pos.x_ - MAP_GLOBAL_LEFT) * MAP_SCREEN_W / (float)(MAP_GLOBAL_W) / 2 + (global_pos.z_ - MAP_GLOBAL_TOP) * -MAP_SCREEN_W / (float)(-MAP_GLOBAL_W) / 2;
			float temp_y = (global_pos.z_ - MAP_GLOBAL_LEFT) * MAP_SCREEN_H / (float)(MAP_GLOBAL_H) / 2 + (global_pos.x_ - MAP_GLOBAL_LEFT) * -MAP_SCREEN_H / (float)(MAP_GLOBAL_H) / 2;
			
			screen_pos.x_ = temp_x;
			screen_pos.y_ = temp_y;
		}
		
		//全体マップの座標からスクリーン座標に変換する
		public static void ConvertGlobalToScreen(Vector3D global_pos, int[] screen_pos) {
			// The same projection; the casts truncate toward zero, so -0.7 becomes 0.
			float temp_x = (global_pos.x_ - MAP_GLOBAL_LEFT) * MAP_SCREEN_W / (float)(MAP_GLOBAL_W) / 2 + (global_pos.z_ - MAP_GLOBAL_TOP) * -MAP_SCREEN_W / (float)(-MAP_GLOBAL_W) / 2;
			float temp_y = (global_pos.z_ - MAP_GLOBAL_LEFT) * MAP_SCREEN_H / (float)(MAP_GLOBAL_H) / 2 + (global_pos.x_ - MAP_GLOBAL_LEFT) * -MAP_SCREEN_H / (float)(MAP_GLOBAL_H) / 2;
			
			screen_pos[0] = (int)temp_x;
			screen_pos[1] = (int)temp_y;
		}
		
		//スクリーン座標からカメラ座標に変換する
		public static void ConvertScreenToCamera(Vector3D screen_pos, Vector3D camera_pos) {
			// Shifts so pos lands on DRAW_CENTER, then flips y with DRAW_VIEW_Y+DRAW_VIEW_H minus
			// the value. After SetDrawCenter(0,0,640,480), pos maps to (320,240), and a point 10
			// above pos maps to y 230.
			int temp_x = (int)screen_pos.x_ + DRAW_CENTER_X - (int)pos.x_;
			int temp_y = (int)screen_pos.y_ + DRAW_CENTER_Y - (int)pos.y_;
			temp_y = DRAW_VIEW_Y + DRAW_VIEW_H - temp_y;
			
			camera_pos.x_ = temp_x;
			camera_pos.y_ = temp_y;
		}

		public static void ConvertScreenToCamera_staticRender(Vector3D screen_pos, Vector3D camera_pos) {
			// Same as ConvertScreenToCamera but without subtracting pos, so the result does not
			// move with the camera.
			int temp_x = (int)screen_pos.x_ + DRAW_CENTER_X;
			int temp_y = (int)screen_pos.y_ + DRAW_CENTER_Y;
			temp_y = DRAW_VIEW_Y + DRAW_VIEW_H - temp_y;
			
			camera_pos.x_ = temp_x;
			camera_pos.y_ = temp_y;
		}
		
		//スクリーン座標からカメラ座標に変換する
		public static void ConvertScreenToCamera(Vector3D screen_pos, int[] camera_pos) {
			int temp_x = (int)screen_pos.x_ + DRAW_CENTER_X - (int)pos.x_;
			int temp_y = (int)screen_pos.y_ + DRAW_CENTER_Y - (int)pos.y_;
			temp_y = DRAW_VIEW_Y + DRAW_VIEW_H - temp_y;
			
			camera_pos[0] = temp_x;
			camera_pos[1] = temp_y;
		}
		
		//スクリーン座標からカメラ座標に変換する
		public static void ConvertScreenToCamera_staticRender(Vector3D screen_pos, int[] camera_pos) {
			int temp_x = (int)screen_pos.x_ + DRAW_CENTER_X;
			int temp_y = (int)screen_pos.y_ + DRAW_CENTER_Y;
			temp_y = DRAW_VIEW_Y + DRAW_VIEW_H - temp_y;
			
			camera_pos[0] = temp_x;
			camera_pos[1] = temp_y;
		}
		
		//スクリーン座標からカメラ座標に変換する
		public static void ConvertScreenToCamera(int[] screen_pos, int[] camera_pos) {
			int temp_x = screen_pos[0] + DRAW_CENTER_X - (int)pos.x_;
			int temp_y = screen_pos[1] + DRAW_CENTER_Y - (int)pos.y_;
			temp_y = DRAW_VIEW_Y + DRAW_VIEW_H - temp_y;
			
			camera_pos[0] = temp_x;
			camera_pos[1] = temp_y;
		}
		
		//スクリーン座標からカメラ座標に変換する
		public static void ConvertScreenToCamera_staticRender(int[] screen_pos, int[] camera_pos) {
			int temp_x = screen_pos[0] + DRAW_CENTER_X;
			int temp_y = screen_pos[1] + DRAW_CENTER_Y;
			temp_y = DRAW_VIEW_Y + DRAW_VIEW_H - temp_y;
			
			camera_pos[0] = temp_x;
			camera_pos[1] = temp_y;
		}
		
		//全体マップの座標からカメラ座標に変換する
		public static void ConvertGlobalToCamera(Vector3D global_pos, Vector3D camera_pos) {
			// camera_pos first holds the screen result and is then converted in place.
			ConvertGlobalToScreen(global_pos, camera_pos);	//この時点ではScreen
			ConvertScreenToCamera(camera_pos, camera_pos);	//ここでCamera
		}
		
		//全体マップの座標からカメラ座標に変換する
		public static void ConvertGlobalToCamera(Vector3D global_pos, int[] var_out) {
			// The result passes through the static temp, which is left holding it.
			ConvertGlobalToScreen(global_pos, temp);//この時点ではScreen
			ConvertScreenToCamera(temp, temp);		//ここでCamera
			
			int[] out_pos = var_out;
			out_pos[0] = (int)temp.x_;
			out_pos[1] = (int)temp.y_;
		}
		
		//全体マップの座標からカメラ座標に変換する
		public static void ConvertGlobalToCamera_staticRender(Vector3D global_pos, int[] var_out) {
			ConvertGlobalToScreen(global_pos, temp);//この時点ではScreen
			ConvertScreenToCamera_staticRender(temp, temp);		//ここでCamera
			
			int[] out_pos = var_out;
			out_pos[0] = (int)temp.x_;
			out_pos[1] = (int)temp.y_;
		}

		//スクリーン座標から全体マップの座標に変換する
		public static void ConvertScreenToGlobal(int[] screen_pos, Vector3D global_pos) {
			float temp_x, temp_z;
			
			float spos_x = screen_pos[0];
			float spos_y = screen_pos[1];
			
			//スクリーン座標より、XYの位置を計算
			temp_x = spos_x - spos_y * 30/15;
			temp_z = spos_y + spos_x * 15/30;
			
			//マップの大きさを元にマップ全体の座標を計算
			temp_x = GameUtil.RateConvert(temp_x, MAP_SCREEN_LEFT, MAP_SCREEN_RIGHT, MAP_GLOBAL_LEFT, MAP_GLOBAL_RIGHT, false);
			temp_z = GameUtil.RateConvert(temp_z, MAP_SCREEN_TOP,  MAP_SCREEN_BOTTOM, MAP_GLOBAL_TOP, MAP_GLOBAL_BOTTOM, false);
			
			global_pos.x_ = temp_x;
			global_pos.y_ = 0;
			global_pos.z_ = temp_z;
		}
		
		//スクリーン座標から全体マップの座標に変換する
		public static void ConvertScreenToGlobal(Vector3D screen_pos, Vector3D global_pos) {
			temp_spos[0] = (int)screen_pos.x_;
			temp_spos[1] = (int)screen_pos.y_;
			ConvertScreenToGlobal(temp_spos, global_pos);
		}
		
		public static void ConvertAddressToScreen(int map_id, int xi, int yi, int[] screen_pos) {
			Map m = AppData.GetInstance().GetMaps()[map_id];
			
			// A tile (xi,yi) maps to x = 30*(xi-yi) and y = MAP_HEIGHT*15 - 15*(xi+yi); the *2/2
			// cancels exactly in integer math. With MAP_HEIGHT 20, tile (3,1) gives (60,240).
			screen_pos[0] = xi * 30 - yi * 30;
			screen_pos[1] = -xi * 15 - yi * 15 + m.MAP_HEIGHT * 15 * 2 / 2;
		}
		
		public static void ConvertAddressAndCellToScreen(int map_id, int xi, int yi, int cell_id, int[] screen_pos) {
			Map m = AppData.GetInstance().GetMaps()[map_id];
			
			screen_pos[0] = xi * 30 - yi * 30;
			screen_pos[1] = -xi * 15 - yi * 15 + m.MAP_HEIGHT * 15 * 2 / 2;
			
			// The sub-cell id is split row-major into div_x and div_y, and each adds 1/DIV_NUM of
			// the tile step. Each term is truncated separately by integer division.
			int div_x = cell_id % MoveNode.DIV_NUM;
			int div_y = cell_id / MoveNode.DIV_NUM;
			
			screen_pos[0] += div_x * 30 / MoveNode.DIV_NUM - div_y * 30 / MoveNode.DIV_NUM;
			screen_pos[1] += -div_x * 15 / MoveNode.DIV_NUM - div_y * 15 / MoveNode.DIV_NUM + 15;	//ここに入るときにはHeightが1だけ減っているので足りない分を足す
		}
		
		public static void ConvertAddressToGlobal(int map_id, int xi, int yi, Vector3D global_pos) {
			ConvertAddressToScreen(map_id, xi, yi, temp_screen_pos);
			ConvertScreenToGlobal(temp_screen_pos, global_pos);
		}
		
		public static void ConvertAddressAndCellToGlobal(int map_id, int xi, int yi, int cell_id, Vector3D global_pos) {
			ConvertAddressAndCellToScreen(map_id, xi, yi, cell_id, temp_screen_pos);
			ConvertScreenToGlobal(temp_screen_pos, global_pos);
		}
		
		public static void ConvertGlobalToAddress(int map_id, Vector3D global_pos, int[] out_address) {
			// The integer screen overload truncates before the address step, so the fractional
			// screen position is lost.
			ConvertGlobalToScreen(global_pos, temp_convertGlobalToAddress);	//この時点ではScreen
			ConvertScreenToAddress(map_id, temp_convertGlobalToAddress, out_address);
		}
		
		//スクリーン座標からアドレスに変換する
		public static void ConvertScreenToAddress(int map_id, int[] screen_pos, int[] out_address) {
			Map m = AppData.GetInstance().GetMaps()[map_id];
			
			float temp_xi = screen_pos[0];
			float temp_yi = screen_pos[1];
			
			// With MAP_WIDTH and MAP_HEIGHT 20, screen (60,0) gives address (11,9). The int casts
			// truncate toward zero, so -0.5 becomes 0 rather than -1.
			float address_x = temp_xi / 60 - temp_yi / 30 + (m.MAP_WIDTH/2);
			float address_y = -temp_xi / 60 - temp_yi / 30 + (m.MAP_HEIGHT/2);
			
			out_address[0] = (int)address_x;
			out_address[1] = (int)address_y;
		}
		
		//表示しようとする物体が画面内に入るかのチェック
		//(重心位置、横幅/2、高さ/2)
		public static bool ChDisplayable(int c_x, int c_y, int w, int h) {
			// c_x/c_y are centres and w/h are half extents. An object is rejected only when it
			// lies wholly outside, so one touching an edge counts as displayable.
			if(c_x + w  < GameForm.VIEW_X) {
				return false;
			}
			if(c_x - w > GameForm.GAME_VIEW_W) {
				return false;
			}
			if(c_y + h  < GameForm.VIEW_Y) {
				return false;
			}
			if(c_y - h  > GameForm.VIEW_Y + GameForm.GAME_VIEW_H) {
				return false;
			}
			
			return true;
		}

		public static void SetMapPosData() {
			// Re-derives the map edges from the current MAP_SCREEN_W/H. The GAMEFIELD_* values are
			// not recomputed here.
			MAP_SCREEN_LEFT = -MAP_SCREEN_W/2;
			MAP_SCREEN_RIGHT = MAP_SCREEN_LEFT + MAP_SCREEN_W;
			MAP_SCREEN_TOP = MAP_SCREEN_H/2;
			MAP_SCREEN_BOTTOM = MAP_SCREEN_TOP - MAP_SCREEN_H;
		}
		
		public void SetCameraLimitData() {
		}
		
		public void SetAutoFocusMode(Vector3D goal_screenPos) {
			state = STATE_AUTO_FOCUS;
			cnt_autoFocus = 0;
			
			// Plans a glide from the cursor to goal_screenPos using GameUtil.SetVStop/SetAStop for
			// TIME_AUTOFOCUS frames on x and y only, then switches state. Update_autoFocus
			// consumes v and a frame by frame.
			Vector3D dis = setAutoFocusMode_tmp;
			dis.Set(goal_screenPos.x_ - cursor_pos.x_, goal_screenPos.y_ - cursor_pos.y_, 0);
			
			v.Set(0, 0, 0);
			a.Set(0, 0, 0);
			v.x_ = GameUtil.SetVStop(dis.x_, TIME_AUTOFOCUS);
			a.x_ = GameUtil.SetAStop(dis.x_, TIME_AUTOFOCUS);
			v.y_ = GameUtil.SetVStop(dis.y_, TIME_AUTOFOCUS);
			a.y_ = GameUtil.SetAStop(dis.y_, TIME_AUTOFOCUS);
		}
		/// <summary>
		/// Reused scratch for the displacement, so planning allocates nothing.
		/// </summary>
		private Vector3D setAutoFocusMode_tmp = new Vector3D();
		
		public void SetFollowMode(Human human) {
		}
		
		public void Serialize(java.io.OutputStream os) {
			// Writes the store index, pos, cursor_pos and old_pos in that order, which Deserialize
			// must mirror. Only the current map's vectors are written.
			kairo.unity.util.StreamUtil.WriteInt(os, apdat_.GetNowStoreIndex());
			kairo.unity.util.StreamUtil.WriteVector3D(os, pos);
			kairo.unity.util.StreamUtil.WriteVector3D(os, cursor_pos);
			kairo.unity.util.StreamUtil.WriteVector3D(os, old_pos);
		}
		
		public void Deserialize(java.io.InputStream stream) {
			// When save_.ints[16] is 1, the older vector reader is used. The read vectors are new
			// objects, so they are no longer entries of the per-map arrays until ChangeMap
			// re-points them.
			apdat_.SetNowStoreIndex(kairo.unity.util.StreamUtil.ReadInt(stream));
			if(apdat_.save_.ints[16] == 1) {
				pos = kairo.unity.util.StreamUtil.ReadVector3D_iOS_OLD(stream);
				cursor_pos = kairo.unity.util.StreamUtil.ReadVector3D_iOS_OLD(stream);
				old_pos = kairo.unity.util.StreamUtil.ReadVector3D_iOS_OLD(stream);
			}else{
				pos = kairo.unity.util.StreamUtil.ReadVector3D(stream);
				cursor_pos = kairo.unity.util.StreamUtil.ReadVector3D(stream);
				old_pos = kairo.unity.util.StreamUtil.ReadVector3D(stream);
			}
		}
		

		//カーソルのスクリーン座標からマップアドレスと割線座標を割り当てる
		public void SetCursorAddress ( int map_id  ) {
			Map m = apdat_.GetMaps()[map_id];
			
			float temp_pos_x = cursor_pos.x_;
			// The cursor y is lowered by 15 and shifted further by a RateConvert of scale_ over
			// 100..200 against 0..-9. The result then goes through the same formula as
			// ConvertScreenToAddress.
			float temp_pos_y = cursor_pos.y_ - 15;
			temp_pos_y += GameUtil.RateConvert(apdat_.frmGame_.scale_, FIELD_OFFSET_H, 200, 0, -9, true);
			float temp_x = temp_pos_x / 60 - temp_pos_y / 30 + (m.MAP_WIDTH/2);
			float temp_y =-temp_pos_x / 60 - temp_pos_y / 30 + (m.MAP_HEIGHT/2);
			
			cursor_address[0] = (int)temp_x;
			cursor_address[1] = (int)temp_y;
			
			// The fraction of the address, times DIV_NUM, gives the sub-cell. A negative or
			// too-large value falls back to 0, and cursor_cellId uses the same row-major order as
			// ConvertAddressAndCellToScreen.
			cursor_cell[0] = (int)((temp_x - cursor_address[0])/(1f/MoveNode.DIV_NUM));
			cursor_cell[1] = (int)((temp_y - cursor_address[1])/(1f/MoveNode.DIV_NUM));
			
			if(cursor_cell[0] < 0 ||(MoveNode.DIV_NUM <= cursor_cell[0])) cursor_cell[0] = 0;
			if(cursor_cell[1] < 0 ||(MoveNode.DIV_NUM <= cursor_cell[1])) cursor_cell[1] = 0;
			
			cursor_cellId = cursor_cell[0] + cursor_cell[1]*MoveNode.DIV_NUM;
		}
		
		//スクリーン座標からアドレスと割線座標含めて返す。
		public int ConvertScreenToAddressAndCell ( int map_id, int[] screen_pos, int[] out_cellData) {
			// out_cellData needs at least four slots: address in 0-1 and sub-cell in 2-3. Unlike
			// SetCursorAddress, no vertical or scale shift is applied, and the sub-cell id is
			// returned.
			Map m = apdat_.GetMaps()[map_id];
			
			// The int screen coordinates are divided as floats, so the fraction is kept for the
			// sub-cell values below.
			float temp_x = (float)screen_pos[0] / 60 - (float)screen_pos[1] / 30 + (m.MAP_WIDTH/2);
			float temp_y =-(float)screen_pos[0] / 60 - (float)screen_pos[1] / 30 + (m.MAP_HEIGHT/2);
			
			out_cellData[0] = (int)temp_x;
			out_cellData[1] = (int)temp_y;
			
			out_cellData[2] = (int)((temp_x - out_cellData[0])/(1f/MoveNode.DIV_NUM));
			out_cellData[3] = (int)((temp_y - out_cellData[1])/(1f/MoveNode.DIV_NUM));
			
			if(out_cellData[2] < 0 ||(MoveNode.DIV_NUM <= out_cellData[2])) out_cellData[2] = 0;
			if(out_cellData[3] < 0 ||(MoveNode.DIV_NUM <= out_cellData[3])) out_cellData[3] = 0;
			
			return out_cellData[2] + out_cellData[3] * MoveNode.DIV_NUM;
		}
		
		public void ChangeState(int next_state) {
			// Only records the state and does no setup; entering auto focus with a planned glide
			// goes through SetAutoFocusMode.
			state = next_state;
		}
		
		public static void SetDrawCenter(int viewX, int viewY, int viewW, int viewH) {
			// SetDrawCenter(0,0,640,480) gives centre (320,240). Until it is first called, all
			// values are 0 and camera y is simply the negated offset from pos.
			DRAW_CENTER_X = (viewX + viewW) / 2;
			DRAW_CENTER_Y = (viewY + viewH) / 2;
			
			DRAW_VIEW_X = viewX;
			DRAW_VIEW_Y = viewY;
			DRAW_VIEW_W = viewW;
			DRAW_VIEW_H = viewH;
		}
		
		//カーソルの描画
		public void DrawCursor(kairo.unity.ui.Graphics g) {
			if(!flg_disp) {
				return;
			}
			
			if(notDisp_cnt == 0) {
				return;
			}
			
			if(apdat_.frmGame_.IsTopFormMain() == false) {
				return;
			}

			surface.GameView view = surface.GameView.GetInstance();
			int n = apdat_.frmGame_.scale_;
			
			// Draws the cursor offset from pos scaled by scale_ percent. With pos.x 100, cursor.x
			// 130 and scale 200, the cursor is drawn at 160.
			temp_cursorSPos[0] = (int)(pos.x_ + (cursor_pos.x_ - pos.x_) * n/100);
			temp_cursorSPos[1] = (int)(pos.y_ + (cursor_pos.y_ - pos.y_) * n/100);
			
			ConvertScreenToCamera(temp_cursorSPos, temp_cpos);
			g.DrawImage(apdat_.resCom_.img[31], temp_cpos[0], temp_cpos[1]);
		}
	}
}
