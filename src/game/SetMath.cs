/*
 * Models one table slot on a store map: its cell position and size in data[], the furniture set
 * placed on it (a table plus up to two chairs), a customer-service state machine, per-order dish
 * records and a short chair-nudge animation. Update runs once per frame and advances the counters
 * for the build animation, chair movement, dish frames, eating time and the stay timeout. Every
 * state change goes through ChangeState, which resets the counters and performs the entry actions.
 * The draw methods turn the table's cell address into camera coordinates in static scratch
 * buffers, then queue images through InsertGameObject or draw them directly. Serialize writes
 * fields in a fixed order that Deserialize reads back. Deserialize2 must then be called once the
 * map's humans are restored, to turn the stored customer index back into a Human.
 */
namespace game
{
	using System;
	using System.Runtime.CompilerServices;
	using kairo.unity.ui;
	using kairo.unity.m3d4.util3d;
	using kairo.common.cfg;
	using kairo.unity.util;
	using data;
	using form;
	using java.io;
	using java.util;
	using main;

	// from class: SetMath
	public class SetMath
	{
		/// <summary>
		/// Sentinel for build_fSetId meaning no build is pending; ChangeState and BuildTableFinish
		/// compare against it.
		/// </summary>
		public const int BUILD_FSETID_NONE = -1;

		/// <summary>
		/// A new table starts free with no pending build; the counters, dish records and chair
		/// modes start at their default zero values.
		/// </summary>
		public SetMath()
		{
			this.apdat_ = AppData.GetInstance();
			this.state = SetMath.STATE_FREE;
			this.build_fSetId = SetMath.BUILD_FSETID_NONE;
		}

		/// <summary>
		/// Slot indexes into data[]; INFO_END equals the array's length of 6.
		/// </summary>
		public const int INFO_PROPERTY = 1;

		public const int INFO_X = 2;

		public const int INFO_Y = 3;

		public const int INFO_CELL = 4;

		public const int INFO_SIZEID = 5;

		public const int INFO_END = 6;

		/// <summary>
		/// Named data[] slots (DebugForm.UpdateGameParam reads the table size through SIZE).
		/// </summary>
		public enum IDX_DATA { SIZE = INFO_SIZEID }

		/// <summary>
		/// Table states 0 to 11; state_color holds one debug colour for each, indexed by state.
		/// </summary>
		public const int STATE_FREE = 0;

		public const int STATE_WAIT_CUSTOMERSIT = 1;

		public const int STATE_OLDER_YET = 2;

		public const int STATE_OLDER = 3;

		public const int STATE_WAIT_DISH = 4;

		public const int STATE_DISH = 5;

		public const int STATE_PERFORMANCE_ACCEPT = 6;

		public const int STATE_PERFORMANCE_WAITCLERK = 7;

		public const int STATE_PERFORMANCE_PRIPARE = 8;

		public const int STATE_PERFORMANCE = 9;

		public const int STATE_REGI = 10;

		public const int STATE_BUILD = 11;

		public const int TOTABLE_CLERK1 = 0;

		public const int TOTABLE_CUSTOMER1 = 2;

		public const int TOTABLE_CLERK2 = 0;

		public const int TOTABLE_CUSTOMER2 = 2;

		public const int USEHUMAN_MAX = 6;

		/// <summary>
		/// Footprint in cells per size id: [0] is the cell count along the first axis and [1] along
		/// the second. Draw uses both to scale set_off_ percentages and dish offsets. It has four
		/// rows, while the image tables below have three.
		/// </summary>
		public static int[][] S_MATH = new int[][]
		{
			new int[]
			{
				1,
				1
			},
			new int[]
			{
				1,
				2
			},
			new int[]
			{
				2,
				2
			},
			new int[]
			{
				1,
				1
			}
		};

		/// <summary>
		/// Pixel width and height of the table footprint per size id, used for culling, offscreen
		/// depth keys and the overlay.
		/// </summary>
		public static int[][] S_IMG_SIZE = new int[][]
		{
			new int[]
			{
				60,
				30
			},
			new int[]
			{
				90,
				44
			},
			new int[]
			{
				120,
				60
			}
		};

		/// <summary>
		/// Offset from the table's camera position to the centre of its visibility rectangle in
		/// Draw, per size id.
		/// </summary>
		public static int[][] S_IMG_OFF = new int[][]
		{
			new int[]
			{
				0,
				15
			},
			new int[]
			{
				-15,
				22
			},
			new int[]
			{
				0,
				30
			}
		};

		/// <summary>
		/// Extra height added to the cull rectangle in Draw, and half of it raises the centre. For
		/// size 0 the centre y is camera y + 15 - 15, and the height is 30 + 30 = 60.
		/// </summary>
		public static int S_IMG_TABLEOY = 30;

		/// <summary>
		/// Column indexes into each dish_param row; DP_MAX equals the row length of 6.
		/// </summary>
		public const int DP_TABLEOPT = 0;

		public const int DP_MENUID = 1;

		public const int DP_CHAIRID = 2;

		public const int DP_SEATMAX = 3;

		public const int DP_INDEX = 4;

		public const int DP_FRAME = 5;

		public const int DP_MAX = 6;

		/// <summary>
		/// One row per order slot (the group_older argument of Proc_registDishParam), six columns
		/// addressed by DP_*. DP_FRAME starts negative as a delay and counts up every frame in the
		/// WAIT_DISH and DISH states.
		/// </summary>
		public int[][] dish_param = JTool.MakeArray<int[][]>(new int[]
		{
			6,
			6
		});

		/// <summary>
		/// Marks which dish_param rows are live. Draw skips unmarked rows. The flags are cleared on
		/// entry to STATE_FREE and by Proc_deleteDishParam.
		/// </summary>
		public bool[] dish_flg = new bool[6];

		/// <summary>
		/// Values stored in DP_TABLEOPT. GetObjOffset maps 0 to the table tables, 1 to the
		/// menu-depth tables and 2 to the glass tables. Draw places nothing for 1.
		/// </summary>
		public const int TABLEOPT_DISH = 0;

		public const int TABLEOPT_MENU = 1;

		public const int TABLEOPT_GLASS = 2;

		public const bool FLG_PERFORMANCE = false;

		/// <summary>
		/// Total x,y displacement of the chair nudge; CreateChairMoveData spreads it over
		/// CHAIR_MOVE_TIME steps.
		/// </summary>
		public static int[] CHAIR_MOVE_DIS = new int[]
		{
			4,
			-2
		};

		/// <summary>
		/// Number of steps in the chair curves; chairMove_cnt runs from 0 to CHAIR_MOVE_TIME - 1
		/// and indexes CHAIR_OFF.
		/// </summary>
		public static int CHAIR_MOVE_TIME = 5;

		/// <summary>
		/// Frames a chair holds at the far end before it returns.
		/// </summary>
		public static int CHAIR_MOVE_WAIT = 4;

		/// <summary>
		/// Chair modes cycle INIT → GO (entered only through Start_chairMove) → WAIT → RETURN →
		/// INIT, driven by Update.
		/// </summary>
		private const int CHAIRMOVE_MODE_INIT = 0;

		private const int CHAIRMOVE_MODE_GO = 1;

		private const int CHAIRMOVE_MODE_WAIT = 2;

		private const int CHAIRMOVE_MODE_RETURN = 3;

		/// <summary>
		/// Dish anchors returned by GetObjOffset, indexed [seatMax][seatIndex]. Draw reads entries
		/// [0] and [1] as x and z offsets in percent of the footprint. C0 tables serve chair side
		/// 0, C1 tables chair side 1. W tables (size id 2 and up) have three seatMax rows, the
		/// plain ones two and the S ones (size 0) one, so seatMax must stay within those rows.
		/// </summary>
		public static int[][][] OBJ_TABLE_C0 = new int[][][]
		{
			new int[][]
			{
				new int[]
				{
					-11,
					3,
					6
				}
			},
			new int[][]
			{
				new int[]
				{
					-44,
					4,
					10
				},
				new int[]
				{
					5,
					5,
					3
				}
			}
		};

		public static int[][][] OBJ_TABLE_C1 = new int[][][]
		{
			new int[][]
			{
				new int[]
				{
					-24,
					-21,
					1
				}
			},
			new int[][]
			{
				new int[]
				{
					-52,
					-18,
					4
				},
				new int[]
				{
					-3,
					-18,
					-3
				}
			}
		};

		public static int[][][] OBJW_TABLE_C0 = new int[][][]
		{
			new int[][]
			{
				new int[]
				{
					-7,
					4,
					15
				}
			},
			new int[][]
			{
				new int[]
				{
					-31,
					4,
					8
				},
				new int[]
				{
					18,
					5,
					8
				}
			},
			new int[][]
			{
				new int[]
				{
					-36,
					4,
					9
				},
				new int[]
				{
					-7,
					4,
					15
				},
				new int[]
				{
					23,
					5,
					6
				}
			}
		};

		public static int[][][] OBJW_TABLE_C1 = new int[][][]
		{
			new int[][]
			{
				new int[]
				{
					-10,
					-22,
					10
				}
			},
			new int[][]
			{
				new int[]
				{
					-33,
					-18,
					2
				},
				new int[]
				{
					16,
					-18,
					2
				}
			},
			new int[][]
			{
				new int[]
				{
					-34,
					-20,
					3
				},
				new int[]
				{
					-9,
					-24,
					10
				},
				new int[]
				{
					21,
					-20,
					1
				}
			}
		};

		public static int[][][] OBJS_TABLE_C = new int[][][]
		{
			new int[][]
			{
				new int[]
				{
					-19,
					-40,
					1
				}
			}
		};

		public static int[][][] OBJ_GLASS_C0 = new int[][][]
		{
			new int[][]
			{
				new int[]
				{
					-9,
					5,
					5
				}
			},
			new int[][]
			{
				new int[]
				{
					-44,
					4,
					10
				},
				new int[]
				{
					5,
					5,
					3
				}
			}
		};

		public static int[][][] OBJ_GLASS_C1 = new int[][][]
		{
			new int[][]
			{
				new int[]
				{
					-37,
					-24,
					4
				}
			},
			new int[][]
			{
				new int[]
				{
					-59,
					-27,
					8
				},
				new int[]
				{
					-10,
					-27,
					1
				}
			}
		};

		public static int[][][] OBJW_GLASS_C0 = new int[][][]
		{
			new int[][]
			{
				new int[]
				{
					-7,
					4,
					15
				}
			},
			new int[][]
			{
				new int[]
				{
					-31,
					6,
					7
				},
				new int[]
				{
					18,
					7,
					7
				}
			},
			new int[][]
			{
				new int[]
				{
					-36,
					8,
					8
				},
				new int[]
				{
					-7,
					8,
					14
				},
				new int[]
				{
					23,
					9,
					4
				}
			}
		};

		public static int[][][] OBJW_GLASS_C1 = new int[][][]
		{
			new int[][]
			{
				new int[]
				{
					-12,
					-23,
					11
				}
			},
			new int[][]
			{
				new int[]
				{
					-36,
					-23,
					4
				},
				new int[]
				{
					13,
					-23,
					4
				}
			},
			new int[][]
			{
				new int[]
				{
					-34,
					-20,
					3
				},
				new int[]
				{
					-9,
					-24,
					10
				},
				new int[]
				{
					21,
					-20,
					1
				}
			}
		};

		public static int[][][] OBJS_GLASS_C = new int[][][]
		{
			new int[][]
			{
				new int[]
				{
					-42,
					-43,
					5
				}
			}
		};

		public static int[][][] OBJ_MENU_DEP_C0 = new int[][][]
		{
			new int[][]
			{
				new int[]
				{
					4
				}
			},
			new int[][]
			{
				new int[]
				{
					7
				},
				new int[]
				{
					1
				}
			}
		};

		public static int[][][] OBJ_MENU_DEP_C1 = new int[][][]
		{
			new int[][]
			{
				new int[]
				{
					-10
				}
			},
			new int[][]
			{
				new int[]
				{
					-7
				},
				new int[]
				{
					-13
				}
			}
		};

		public static int[][][] OBJW_MENU_DEP_C0 = new int[][][]
		{
			new int[][]
			{
				new int[]
				{
					13
				}
			},
			new int[][]
			{
				new int[]
				{
					5
				},
				new int[]
				{
					8
				}
			},
			new int[][]
			{
				new int[]
				{
					8
				},
				new int[]
				{
					13
				},
				new int[]
				{
					5
				}
			}
		};

		public static int[][][] OBJW_MENU_DEP_C1 = new int[][][]
		{
			new int[][]
			{
				new int[]
				{
					-1
				}
			},
			new int[][]
			{
				new int[]
				{
					-8
				},
				new int[]
				{
					-6
				}
			},
			new int[][]
			{
				new int[]
				{
					-5
				},
				new int[]
				{
					-14
				},
				new int[]
				{
					-9
				}
			}
		};

		public static int[][][] OBJS_MENU_DEP_C = new int[][][]
		{
			new int[][]
			{
				new int[]
				{
					-10
				}
			},
			new int[][]
			{
				new int[]
				{
					-10
				}
			}
		};

		/// <summary>
		/// When set to 0, Draw skips the table piece. Dishes are drawn inside the table branch, so
		/// they vanish with it.
		/// </summary>
		public static int FLG_DRAW_TABLE = 1;

		/// <summary>
		/// Frames a table may stay in STATE_PERFORMANCE_ACCEPT before Update sends the customer to
		/// the register.
		/// </summary>
		public static int PERFORMANCE_ACCEPT_TIME = 60;

		public static int FLG_TABLEOPT = 0;

		public static int REOLDER_RATE = 10;

		/// <summary>
		/// Passed to ChThroughTime when eating ends; a true result turns off the chance of a
		/// reorder.
		/// </summary>
		public static int REOLDER_PROHIBIT = 105;

		/// <summary>
		/// Reset to 0 by every ChangeState.
		/// </summary>
		public int eva_task;

		/// <summary>
		/// Frames spent in the ordering and eating states. It is reset on entry to STATE_OLDER_YET
		/// and converted into a use time on entry to STATE_REGI.
		/// </summary>
		public int temp_tableCnt;

		public AppData apdat_;

		public int state;

		public int state_cnt;

		public FurnitureSet furniture_set;

		/// <summary>
		/// Position and size of the table, addressed by the INFO_* constants.
		/// </summary>
		public int[] data = new int[6];

		public Human using_customer;

		/// <summary>
		/// Game second recorded on entry to STATE_OLDER_YET; the stay timeout in Update counts from
		/// it.
		/// </summary>
		public int tableUseStart_sec;

		/// <summary>
		/// Furniture set being built, or BUILD_FSETID_NONE. While it is set, ChangeState keeps the
		/// table in STATE_BUILD.
		/// </summary>
		private int build_fSetId;

		/// <summary>
		/// Clerk id that must remain in the store's clerk_hall during the performance states, or
		/// the customer is sent off.
		/// </summary>
		public int performerClerkId_;

		/// <summary>
		/// This table's id, passed to InsertGameObject and to FinishDish.
		/// </summary>
		public int index;

		/// <summary>
		/// One-shot request for the overlay image. Draw and Draw_afterZSortDraw each draw it and
		/// clear it.
		/// </summary>
		public bool flg_disp;

		public MoveNode table_node;

		public MoveNode[] toTable_node;

		/// <summary>
		/// Null until CreateChairMoveData runs; Start_chairMove builds it before any chair can
		/// enter GO.
		/// </summary>
		public static int[][] CHAIR_OFF;

		public static int[][] CHAIR_OFF_BACK;

		internal int[] state_color = new int[]
		{
			Graphics.GetColorOfRGB(0, 255, 0),
			Graphics.GetColorOfRGB(255, 0, 255),
			Graphics.GetColorOfRGB(0, 0, 255),
			Graphics.GetColorOfRGB(255, 0, 0),
			Graphics.GetColorOfRGB(255, 255, 0),
			Graphics.GetColorOfRGB(200, 200, 100),
			Graphics.GetColorOfRGB(0, 255, 255),
			Graphics.GetColorOfRGB(33, 200, 240),
			Graphics.GetColorOfRGB(66, 150, 225),
			Graphics.GetColorOfRGB(100, 100, 200),
			Graphics.GetColorOfRGB(0, 0, 0),
			Graphics.GetColorOfRGB(0, 255, 0)
		};

		/// <summary>
		/// Customer index read by Deserialize, held until Deserialize2 resolves it.
		/// </summary>
		private int using_customerId;

		/// <summary>
		/// The chair animation arrays hold index 0 for furniture piece 1 and index 1 for piece 2;
		/// Draw derives the index as piece - 1.
		/// </summary>
		public int[] chairMove_cnt = new int[2];

		public int[] chairMove_waitCnt = new int[2];

		public int[] chairMove_mode = new int[2];

		/// <summary>
		/// Frame thresholds of the build animation. Before 30 the marker is still. From 30 to 58 it
		/// shakes, and from 59 to 68 it shows frame 1. From 69 the pieces fall in, and at 89 Update
		/// calls BuildTableFinish.
		/// </summary>
		private int[] build_anime = new int[]
		{
			30,
			59,
			69,
			89
		};

		/// <summary>
		/// Per-instance scratch space for placing dishes, overwritten for each dish.
		/// </summary>
		private Vector3D dish_gpos = new Vector3D();

		private int[] dish_cpos = new int[2];

		/// <summary>
		/// Static scratch buffers shared by all tables. Each draw method refills them at its start,
		/// so their values only hold within one call.
		/// </summary>
		private static Vector3D global_pos = new Vector3D();

		private static int[] screen_pos = new int[2];

		private static int[] camera_pos = new int[2];

		private static int[] camera_pos_staticRender = new int[2];

		/// <summary>
		/// Depth keys captured while the table piece is drawn: row m belongs to draw pass m, and
		/// [1] is one above the table image. Row 1 copies row 0 so it stays valid when the second
		/// pass is skipped.
		/// </summary>
		private static int[][] dishDepthData = JTool.MakeArray<int[][]>(new int[]
		{
			2,
			2
		});

		public void SetUsingCustomer(Human customer)
		{
			this.using_customer = customer;
		}

		public Human GetUsingCustomer()
		{
			return this.using_customer;
		}

		/// <summary>
		/// Writes state, state_cnt, the furniture set id or -1, and the customer's position in the
		/// map's human list or -1. It then writes all 36 dish ints, the 6 dish flags,
		/// tableUseStart_sec, build_fSetId and performerClerkId_. Deserialize reads them in exactly
		/// this order.
		/// </summary>
		public void Serialize(OutputStream os, int map_id)
		{
			StreamUtil.WriteInt(os, this.state);
			StreamUtil.WriteInt(os, this.state_cnt);
			if (this.furniture_set == null)
			{
				StreamUtil.WriteInt(os, -1);
			}
			else
			{
				StreamUtil.WriteInt(os, this.furniture_set.id_);
			}
			Vector vector = this.apdat_.hm.GetHumans_s(map_id);
			if (this.using_customer == null)
			{
				StreamUtil.WriteInt(os, -1);
			}
			else
			{
				StreamUtil.WriteInt(os, vector.IndexOf(this.using_customer));
			}
			for (int i = 0; i < 6; i++)
			{
				for (int j = 0; j < 6; j++)
				{
					StreamUtil.WriteInt(os, this.dish_param[i][j]);
				}
			}
			for (int k = 0; k < 6; k++)
			{
				StreamUtil.WriteBoolean(os, this.dish_flg[k]);
			}
			StreamUtil.WriteInt(os, this.tableUseStart_sec);
			StreamUtil.WriteInt(os, this.build_fSetId);
			StreamUtil.WriteInt(os, this.performerClerkId_);
		}

		/// <summary>
		/// Looks the furniture set up by id in apdat_.furnitureSet_, so that table must be loaded
		/// first. The customer is kept only as an index until Deserialize2.
		/// </summary>
		public void Deserialize(InputStream stream)
		{
			this.state = StreamUtil.ReadInt(stream);
			this.state_cnt = StreamUtil.ReadInt(stream);
			int furnitureSetId = StreamUtil.ReadInt(stream);
			if (furnitureSetId != -1)
			{
				this.furniture_set = this.apdat_.furnitureSet_[furnitureSetId];
			}
			else
			{
				this.furniture_set = null;
			}
			this.using_customerId = StreamUtil.ReadInt(stream);
			for (int i = 0; i < 6; i++)
			{
				for (int j = 0; j < 6; j++)
				{
					this.dish_param[i][j] = StreamUtil.ReadInt(stream);
				}
			}
			for (int k = 0; k < 6; k++)
			{
				this.dish_flg[k] = StreamUtil.ReadBoolean(stream);
			}
			this.tableUseStart_sec = StreamUtil.ReadInt(stream);
			this.build_fSetId = StreamUtil.ReadInt(stream);
			this.performerClerkId_ = StreamUtil.ReadInt(stream);
		}

		/// <summary>
		/// Must run after the map's humans are restored. An index of -1 clears the customer, while
		/// an index beyond the list leaves using_customer as it was.
		/// </summary>
		public void Deserialize2(int map_id)
		{
			if (this.using_customerId == -1)
			{
				this.using_customer = null;
				return;
			}
			Vector vector = this.apdat_.hm.GetHumans_s(map_id);
			if (this.using_customerId < vector.Size())
			{
				this.using_customer = (Human)vector.ElementAt(this.using_customerId);
			}
		}

		public void Draw(Graphics g)
		{
			// Turns the cell address into screen, camera, static-render and global coordinates.
			// All four conversions are used later in the method.
			Camera.ConvertAddressAndCellToScreen(this.apdat_.GetNowStoreIndex(), this.data[SetMath.INFO_X], this.data[SetMath.INFO_Y], this.data[SetMath.INFO_CELL], SetMath.screen_pos);
			Camera.ConvertScreenToCamera(SetMath.screen_pos, SetMath.camera_pos);
			Camera.ConvertScreenToCamera_staticRender(SetMath.screen_pos, SetMath.camera_pos_staticRender);
			Camera.ConvertScreenToGlobal(SetMath.screen_pos, global_pos);
			// Visibility rectangle from S_IMG_OFF and S_IMG_SIZE, stretched by S_IMG_TABLEOY. The
			// method returns early, drawing nothing, when this rectangle is not displayable.
			int num = SetMath.camera_pos[0] + SetMath.S_IMG_OFF[this.data[SetMath.INFO_SIZEID]][0];
			int imgY = SetMath.camera_pos[1] + SetMath.S_IMG_OFF[this.data[SetMath.INFO_SIZEID]][1] - SetMath.S_IMG_TABLEOY / 2;
			int imgW = SetMath.S_IMG_SIZE[this.data[SetMath.INFO_SIZEID]][0];
			int imgH = SetMath.S_IMG_SIZE[this.data[SetMath.INFO_SIZEID]][1] + SetMath.S_IMG_TABLEOY;
			if (!Camera.ChDisplayable(num, imgY, imgW / 2, imgH / 2))
			{
				return;
			}
			// Outside business hours, images are flagged for offscreen drawing unless bit 1 of the
			// current map's flag_ is set. The result is passed to every InsertGameObject in the
			// furniture and dish branches.
			bool offScreenDraw = false;
			if (this.apdat_.frmGame_.ChBusinessHour())
			{
				offScreenDraw = false;
			}
			else
			{
				Map map = this.apdat_.GetMaps()[this.apdat_.GetNowStoreIndex()];
				if (BitUtil.Check(map.flag_, 1))
				{
					offScreenDraw = false;
				}
				else
				{
					offScreenDraw = true;
				}
			}
			if (this.state == SetMath.STATE_BUILD)
			{
				FurnitureSet furnitureSet = this.apdat_.furnitureSet_[this.build_fSetId];
				Furniture furniture = null;
				int[] setOff = furnitureSet.set_off_;
				int cellCountW = SetMath.S_MATH[this.data[SetMath.INFO_SIZEID]][0];
				int cellCountH = SetMath.S_MATH[this.data[SetMath.INFO_SIZEID]][1];
				// Pieces 0, 1 and 2 of the set; an id of -1 skips a piece. The table piece uses
				// its own frame_, while piece 1 uses frame 0 and piece 2 uses frame 1.
				for (int i = 0; i < 3; i++)
				{
					if (furnitureSet.funiture_[i] != -1)
					{
						furniture = this.apdat_.furniture_[furnitureSet.funiture_[i]];
					}
					else
					{
						continue;
					}
					int frame;
					if (i == 0)
					{
						frame = furniture.frame_;
					}
					else
					{
						if (i == 1)
						{
							frame = 0;
						}
						else
						{
							frame = 1;
						}
					}
					// A second pass draws each piece again, shifted by set_offSize4_. It is
					// enabled by bit 32 of the set's flag_ for the table and by bit 64 for the
					// other pieces.
					for (int j = 0; j < 2; j++)
					{
						if (j == 1 && i == 0)
						{
							if (!BitUtil.Check(furnitureSet.flag_, 32))
							{
								continue;
							}
						}
						else
						{
							if (j == 1 && !BitUtil.Check(furnitureSet.flag_, 64))
							{
								continue;
							}
						}
						// Converts the piece's set_off_ pair (percent along each cell axis) into
						// pixels: the first axis moves 30 right and 15 down per cell, the second
						// 30 left and 15 down. For size 1 (1×2 cells) with a pair of 50,50, offX =
						// 15 - 30 = -15 and offY = 7 + 15 = 22.
						int offX = setOff[i * 2] * (30 * cellCountW) / 100;
						int offY = setOff[i * 2] * (15 * cellCountW) / 100;
						offX += setOff[i * 2 + 1] * (-30 * cellCountH) / 100;
						offY += setOff[i * 2 + 1] * (15 * cellCountH) / 100;
						if (j == 1)
						{
							offX += furnitureSet.set_offSize4_[0];
							offY += furnitureSet.set_offSize4_[1];
						}
						// Depth key taken from the static-render y plus the piece's own
						// adjustment, so pieces lower on screen get larger keys.
						int depth = SetMath.camera_pos_staticRender[1] + offY + furniture.depth_revise_;
						if (this.state_cnt < this.build_anime[0])
						{
							this.apdat_.InsertGameObject(5, this.index, depth, 83, 64, 0, SetMath.camera_pos[0] + offX, SetMath.camera_pos[1] + offY + 3, offScreenDraw);
						}
						else
						{
							if (this.state_cnt < this.build_anime[1])
							{
								// Folds the frames since the shake began into the repeating
								// sequence 1,2,3,2,1,0. RateConvert then maps the 0..2 range onto
								// 1..-1 to jitter the marker's x.
								int shakePhase = (this.state_cnt - this.build_anime[0] + 1) % 6;
								if (shakePhase >= 3)
								{
									shakePhase = 6 - shakePhase;
								}
								int shakeX = 0;
								shakeX = GameUtil.RateConvert(shakePhase, 0, 2, 1, -1, true);
								this.apdat_.InsertGameObject(5, this.index, depth, 83, 64, 0, SetMath.camera_pos[0] + offX + shakeX, SetMath.camera_pos[1] + offY + 3, offScreenDraw);
							}
							else
							{
								if (this.state_cnt < this.build_anime[2])
								{
									this.apdat_.InsertGameObject(5, this.index, depth, 83, 64, 1, SetMath.camera_pos[0] + offX, SetMath.camera_pos[1] + offY + 3, offScreenDraw);
								}
								else
								{
									int fallWait = 0;
									// Pieces drop in turn: the table waits 4 frames (0 if there is
									// no second chair) and the first chair waits 8, so each falls
									// in over fallTime frames.
									if (i == 0)
									{
										fallWait = 4;
									}
									else
									{
										if (i == 1)
										{
											fallWait = 8;
										}
									}
									if (i == 0 && furnitureSet.funiture_[2] == -1)
									{
										fallWait = 0;
									}
									// Frames since this piece's turn began. Past fallTime the
									// value reflects as 12 minus itself, so it runs 0..6, back
									// down and, once clamped, stays at 0. The piece is only drawn
									// once its turn has begun, and the marker under it stays for
									// its first fallTime frames.
									int fallFrame = this.state_cnt - this.build_anime[2] - fallWait;
									int fallTime = 6;
									if (fallFrame >= fallTime)
									{
										fallFrame = fallTime * 2 - fallFrame;
									}
									if (fallFrame >= 0 || this.state_cnt - this.build_anime[2] >= fallWait)
									{
										if (fallFrame < 0)
										{
											fallFrame = 0;
										}
										int fallSpeed = (int)GameUtil.SetVStop(-8000f, fallTime);
										int fallAccel = (int)GameUtil.SetAStop(-8000f, fallTime);
										// Offset in thousandths of a pixel from the speed and
										// acceleration that GameUtil derives for -8000 over
										// fallTime frames; it is divided by 1000 when drawn.
										int fallDist = fallSpeed * fallFrame + fallAccel * fallFrame * (fallFrame + 1) / 2;
										this.apdat_.InsertGameObject(7, this.index, depth + 1, furniture.img_, furniture.seb_, frame, SetMath.camera_pos[0] + offX, SetMath.camera_pos[1] + offY + fallDist / 1000, offScreenDraw);
										if (this.state_cnt - this.build_anime[2] - fallWait < fallTime)
										{
											this.apdat_.InsertGameObject(5, this.index, depth, 83, 64, 1, SetMath.camera_pos[0] + offX, SetMath.camera_pos[1] + offY + 3, offScreenDraw);
										}
									}
									else
									{
										this.apdat_.InsertGameObject(5, this.index, depth, 83, 64, 1, SetMath.camera_pos[0] + offX, SetMath.camera_pos[1] + offY + 3, offScreenDraw);
									}
								}
							}
						}
					}
				}
			}
			else
			{
				if (this.furniture_set != null)
				{
					for (int k = 0; k < 2; k++)
					{
						// The depth buffer is static and shared, so it is zeroed before this table
						// fills it.
						SetMath.dishDepthData[k][0] = 0;
						SetMath.dishDepthData[k][1] = 0;
					}
					int[] setOff = this.furniture_set.set_off_;
					int cellCountW = SetMath.S_MATH[this.data[SetMath.INFO_SIZEID]][0];
					int cellCountH = SetMath.S_MATH[this.data[SetMath.INFO_SIZEID]][1];
					for (int l = 0; l < 3; l++)
					{
						if (l == 0 && SetMath.FLG_DRAW_TABLE == 0)
						{
							continue;
						}
						Furniture furniture = null;
						if (this.furniture_set.funiture_[l] != -1)
						{
							furniture = this.apdat_.furniture_[this.furniture_set.funiture_[l]];
						}
						else
						{
							continue;
						}
						int frame;
						if (l == 0)
						{
							frame = furniture.frame_;
						}
						else
						{
							if (l == 1)
							{
								frame = 0;
							}
							else
							{
								frame = 1;
							}
						}
						int depth = 0;
						for (int m = 0; m < 2; m++)
						{
							if (m == 1 && l == 0)
							{
								if (!BitUtil.Check(this.furniture_set.flag_, 32))
								{
									continue;
								}
							}
							else
							{
								if (m == 1 && !BitUtil.Check(this.furniture_set.flag_, 64))
								{
									continue;
								}
							}
							int offX = setOff[l * 2] * (30 * cellCountW) / 100;
							int offY = setOff[l * 2] * (15 * cellCountW) / 100;
							offX += setOff[l * 2 + 1] * (-30 * cellCountH) / 100;
							offY += setOff[l * 2 + 1] * (15 * cellCountH) / 100;
							if (m == 1)
							{
								offX += this.furniture_set.set_offSize4_[0];
								offY += this.furniture_set.set_offSize4_[1];
							}
							// Chair offsets apply only to chair pieces, and only when bit 8 of the
							// set's flag_ is set. GO and WAIT follow CHAIR_OFF at the current
							// step, while RETURN uses the full distance minus CHAIR_OFF_BACK.
							if (l != 0 && BitUtil.Check(this.furniture_set.flag_, 8))
							{
								int chairIndex = l - 1;
								if (this.chairMove_mode[chairIndex] == SetMath.CHAIRMOVE_MODE_GO || this.chairMove_mode[chairIndex] == SetMath.CHAIRMOVE_MODE_WAIT)
								{
									// Chair 1 moves in the mirror direction: subtracting 2*chairIndex
									// times the offset flips its sign for the second chair only.
									offX += SetMath.CHAIR_OFF[this.chairMove_cnt[chairIndex]][0] - 2 * chairIndex * SetMath.CHAIR_OFF[this.chairMove_cnt[chairIndex]][0];
									offY += SetMath.CHAIR_OFF[this.chairMove_cnt[chairIndex]][1] - 2 * chairIndex * SetMath.CHAIR_OFF[this.chairMove_cnt[chairIndex]][1];
								}
								else
								{
									if (this.chairMove_mode[chairIndex] == SetMath.CHAIRMOVE_MODE_RETURN)
									{
										offX += SetMath.CHAIR_MOVE_DIS[0] - SetMath.CHAIR_OFF_BACK[this.chairMove_cnt[chairIndex]][0] - 2 * chairIndex * (SetMath.CHAIR_MOVE_DIS[0] - SetMath.CHAIR_OFF_BACK[this.chairMove_cnt[chairIndex]][0]);
										offY += SetMath.CHAIR_MOVE_DIS[1] - SetMath.CHAIR_OFF_BACK[this.chairMove_cnt[chairIndex]][1] - 2 * chairIndex * (SetMath.CHAIR_MOVE_DIS[1] - SetMath.CHAIR_OFF_BACK[this.chairMove_cnt[chairIndex]][1]);
									}
								}
							}
							depth = SetMath.camera_pos_staticRender[1] + offY + furniture.depth_revise_;
							this.apdat_.InsertGameObject(7, this.index, depth, furniture.img_, furniture.seb_, frame, SetMath.camera_pos[0] + offX, SetMath.camera_pos[1] + offY, offScreenDraw);
							// With bit 512 set, piece 2 also queues frame 2 of its image at depth
							// + depth_revise_2.
							if (l == 2 && BitUtil.Check(this.furniture_set.flag_, 512))
							{
								this.apdat_.InsertGameObject(7, this.index, depth + furniture.depth_revise_2, furniture.img_, furniture.seb_, 2, SetMath.camera_pos[0] + offX, SetMath.camera_pos[1] + offY, offScreenDraw);
							}
							// Records the table's depth for the dishes drawn next.
							if (l == 0)
							{
								SetMath.dishDepthData[m][0] = SetMath.camera_pos_staticRender[1] + offY + 1;
								SetMath.dishDepthData[m][1] = depth + 1;
								if (m == 0)
								{
									SetMath.dishDepthData[1][0] = SetMath.dishDepthData[0][0];
									SetMath.dishDepthData[1][1] = SetMath.dishDepthData[0][1];
								}
							}
						}
						if (l == 0)
						{
							// The table option is read from row 0 only, and it applies to every
							// dish row.
							int fs = this.dish_param[0][SetMath.DP_TABLEOPT];
							for (int dishSlot = 0; dishSlot < this.dish_param.Length; dishSlot++)
							{
								if (!this.dish_flg[dishSlot])
								{
									continue;
								}
								// A negative frame means the dish is still inside the delay set by
								// Proc_registDishParam.
								if (this.dish_param[dishSlot][SetMath.DP_FRAME] < 0)
								{
									continue;
								}
								this.dish_gpos.x_ = global_pos.x_;
								this.dish_gpos.z_ = global_pos.z_;
								int chairId = this.dish_param[dishSlot][SetMath.DP_CHAIRID];
								int seatMax = this.dish_param[dishSlot][SetMath.DP_SEATMAX];
								int seatIndex = this.dish_param[dishSlot][SetMath.DP_INDEX];
								int menuId = this.dish_param[dishSlot][SetMath.DP_MENUID];
								if (fs != 1)
								{
									int[][][] objOffset = this.GetObjOffset(fs, chairId, this.data[SetMath.INFO_SIZEID]);
									if (objOffset != null)
									{
										int dishOffX;
										int dishOffZ;
										if (chairId == 0)
										{
											// set_off_ entries 6,7 anchor dishes on chair side 0,
											// and entries 8,9 anchor them on side 1. The array
											// therefore holds at least ten values: three piece
											// pairs plus these two anchors.
											dishOffX = objOffset[seatMax][seatIndex][0] + setOff[6];
											dishOffZ = objOffset[seatMax][seatIndex][1] + setOff[7];
										}
										else
										{
											dishOffX = objOffset[seatMax][seatIndex][0] + setOff[8];
											dishOffZ = objOffset[seatMax][seatIndex][1] + setOff[9];
										}
										// Starts from the table's global position and adds the
										// percent offset, mapped from 0..100 onto the footprint
										// size in global steps. With 50 and a two-cell width the
										// dish moves one STEP_GW.
										this.dish_gpos.x_ += GameUtil.RateConvert(dishOffX, 0, 100, 0, Map.STEP_GW * SetMath.S_MATH[this.data[SetMath.INFO_SIZEID]][0], true);
										this.dish_gpos.z_ += GameUtil.RateConvert(dishOffZ, 0, 100, 0, Map.STEP_GH * SetMath.S_MATH[this.data[SetMath.INFO_SIZEID]][1], true);
										Camera.ConvertGlobalToCamera(this.dish_gpos, this.dish_cpos);
										// Spreads the dish's elapsed frames over HUMAN_EATING_TIME
										// into image frames 0..3.
										int dishFrame = GameUtil.RateConvertArea(this.dish_param[dishSlot][SetMath.DP_FRAME], 0, Human.HUMAN_EATING_TIME, 0, 3, true);
										// Seats in the first half take the pass-0 depth and the
										// rest take the pass-1 depth. The split is at seat 1 when
										// seatMax is 1 or 2 and at seat 2 when it is 3 or more;
										// seatMax 0 always uses pass 1.
										if (seatMax == 0)
										{
											depth = SetMath.dishDepthData[1][1];
										}
										else
										{
											if (seatMax == 1)
											{
												if (seatIndex < 1)
												{
													depth = SetMath.dishDepthData[0][1];
												}
												else
												{
													depth = SetMath.dishDepthData[1][1];
												}
											}
											else
											{
												if (seatMax == 2)
												{
													if (seatIndex < 1)
													{
														depth = SetMath.dishDepthData[0][1];
													}
													else
													{
														depth = SetMath.dishDepthData[1][1];
													}
												}
												else
												{
													if (seatMax == 3)
													{
														if (seatIndex < 2)
														{
															depth = SetMath.dishDepthData[0][1];
														}
														else
														{
															depth = SetMath.dishDepthData[1][1];
														}
													}
													else
													{
														if (seatIndex < 2)
														{
															depth = SetMath.dishDepthData[0][1];
														}
														else
														{
															depth = SetMath.dishDepthData[1][1];
														}
													}
												}
											}
										}
										// Option 0 queues the menu's icon, and option 2 queues a
										// glass image only when save slot 12 holds 1. Chair side 1
										// sits one depth step above side 0.
										if (fs == 0)
										{
											if (chairId == 0)
											{
												this.apdat_.InsertGameObject(10, this.apdat_.menu_[menuId].icon_, depth, 1, 1, dishFrame, this.dish_cpos[0], this.dish_cpos[1], offScreenDraw);
											}
											else
											{
												if (chairId == 1)
												{
													this.apdat_.InsertGameObject(10, this.apdat_.menu_[menuId].icon_, depth + 1, 1, 1, dishFrame, this.dish_cpos[0], this.dish_cpos[1], offScreenDraw);
												}
											}
										}
										else
										{
											if (fs == 2 && this.apdat_.save_.ints[12] == 1)
											{
												if (chairId == 0)
												{
													this.apdat_.InsertGameObject(9, this.index, depth, 2, 3, 1, this.dish_cpos[0], this.dish_cpos[1], offScreenDraw);
												}
												else
												{
													if (chairId == 1)
													{
														this.apdat_.InsertGameObject(9, this.index, depth + 1, 2, 3, 0, this.dish_cpos[0], this.dish_cpos[1], offScreenDraw);
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
				// Overlay for the table's size: image and seb indexes equal size ids 0..2, and any
				// other size id leaves both at 0. It is queued only outside test mode while the
				// camera's flg_disp is set. flg_disp is cleared either way.
				if (this.apdat_.camera.notDisp_cnt != 0 && this.flg_disp)
				{
					int sebIndex = 0;
					int imgIndex = 0;
					if (this.data[SetMath.INFO_SIZEID] == 0)
					{
						sebIndex = 0;
						imgIndex = 0;
					}
					else
					{
						if (this.data[SetMath.INFO_SIZEID] == 1)
						{
							sebIndex = 1;
							imgIndex = 1;
						}
						else
						{
							if (this.data[SetMath.INFO_SIZEID] == 2)
							{
								sebIndex = 2;
								imgIndex = 2;
							}
						}
					}
					if (!this.apdat_.test_.Ch_mode() && this.apdat_.camera.flg_disp)
					{
						num = Map.OFFSCREEN_DEPTH_OFF / 2 + SetMath.camera_pos_staticRender[1] + SetMath.S_IMG_SIZE[this.data[SetMath.INFO_SIZEID]][1] + 1;
						this.apdat_.InsertGameObject(6, this.index, num, imgIndex, sebIndex, 0, SetMath.camera_pos[0], SetMath.camera_pos[1], false);
					}
					this.flg_disp = false;
				}
				// In test mode the overlay is queued at depth 0 on every frame, and flg_disp is
				// left untouched.
				if (this.apdat_.test_.Ch_mode())
				{
					int sebIndex = 0;
					int imgIndex = 0;
					if (this.data[SetMath.INFO_SIZEID] == 0)
					{
						sebIndex = 0;
						imgIndex = 0;
					}
					else
					{
						if (this.data[SetMath.INFO_SIZEID] == 1)
						{
							sebIndex = 1;
							imgIndex = 1;
						}
						else
						{
							if (this.data[SetMath.INFO_SIZEID] == 2)
							{
								sebIndex = 2;
								imgIndex = 2;
							}
						}
					}
					if (this.apdat_.camera.flg_disp)
					{
						num = 0;
						this.apdat_.InsertGameObject(6, this.index, num, imgIndex, sebIndex, 0, SetMath.camera_pos[0], SetMath.camera_pos[1], false);
					}
				}
			}
		}

		/// <summary>
		/// Picks the dish anchor table for an option, chair side and size. Size 0 ignores the chair
		/// side, and size 2 or more selects the W tables. Any other option returns null, which Draw
		/// checks.
		/// </summary>
		public int[][][] GetObjOffset(int table_opt, int s_chair, int size_id)
		{
			if (table_opt == 0)
			{
				if (size_id == 0)
				{
					return SetMath.OBJS_TABLE_C;
				}
				else
				{
					if (s_chair == 0)
					{
						if (size_id >= 2)
						{
							return SetMath.OBJW_TABLE_C0;
						}
						else
						{
							return SetMath.OBJ_TABLE_C0;
						}
					}
					else
					{
						if (size_id >= 2)
						{
							return SetMath.OBJW_TABLE_C1;
						}
						else
						{
							return SetMath.OBJ_TABLE_C1;
						}
					}
				}
			}
			else
			{
				if (table_opt == 2)
				{
					if (size_id == 0)
					{
						return SetMath.OBJS_GLASS_C;
					}
					else
					{
						if (s_chair == 0)
						{
							if (size_id >= 2)
							{
								return SetMath.OBJW_GLASS_C0;
							}
							else
							{
								return SetMath.OBJ_GLASS_C0;
							}
						}
						else
						{
							if (size_id >= 2)
							{
								return SetMath.OBJW_GLASS_C1;
							}
							else
							{
								return SetMath.OBJ_GLASS_C1;
							}
						}
					}
				}
				else
				{
					if (table_opt == 1)
					{
						if (size_id == 0)
						{
							return SetMath.OBJS_MENU_DEP_C;
						}
						else
						{
							if (s_chair == 0)
							{
								if (size_id >= 2)
								{
									return SetMath.OBJW_MENU_DEP_C0;
								}
								else
								{
									return SetMath.OBJ_MENU_DEP_C0;
								}
							}
							else
							{
								if (size_id >= 2)
								{
									return SetMath.OBJW_MENU_DEP_C1;
								}
								else
								{
									return SetMath.OBJ_MENU_DEP_C1;
								}
							}
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// For a table with no furniture set, queues image 3, 4 or 5 by size id at
		/// OFFSCREEN_DEPTH_OFF plus the footprint's bottom y. It does no culling.
		/// </summary>
		public void Draw_offscreen(Graphics g)
		{
			Camera.ConvertAddressAndCellToScreen(this.apdat_.GetNowStoreIndex(), this.data[SetMath.INFO_X], this.data[SetMath.INFO_Y], this.data[SetMath.INFO_CELL], SetMath.screen_pos);
			Camera.ConvertScreenToCamera(SetMath.screen_pos, SetMath.camera_pos);
			if (this.furniture_set == null)
			{
				int sebIndex = 0;
				int imgIndex = 0;
				if (this.data[SetMath.INFO_SIZEID] == 0)
				{
					sebIndex = 0;
					imgIndex = 3;
				}
				else
				{
					if (this.data[SetMath.INFO_SIZEID] == 1)
					{
						sebIndex = 1;
						imgIndex = 4;
					}
					else
					{
						if (this.data[SetMath.INFO_SIZEID] == 2)
						{
							sebIndex = 2;
							imgIndex = 5;
						}
					}
				}
				this.apdat_.InsertGameObject(6, this.index, Map.OFFSCREEN_DEPTH_OFF + (SetMath.camera_pos[1] + SetMath.S_IMG_SIZE[this.data[SetMath.INFO_SIZEID]][1]), imgIndex, sebIndex, 0, SetMath.camera_pos[0], SetMath.camera_pos[1], false);
			}
		}

		public void Draw_offscreen2(Graphics g, int[] draw_rect)
		{
			if (this.furniture_set != null)
			{
				return;
			}
			Camera.ConvertAddressAndCellToScreen(this.apdat_.GetNowStoreIndex(), this.data[SetMath.INFO_X], this.data[SetMath.INFO_Y], this.data[SetMath.INFO_CELL], SetMath.screen_pos);
			Camera.ConvertScreenToCamera(SetMath.screen_pos, SetMath.camera_pos);
			bool hitStrip = false;
			// draw_rect holds four strip sizes: [0] is the height of a top strip across the view,
			// [1] the width of a right strip, [2] the height of a bottom strip and [3] the width
			// of a left strip. A zero skips that test, and the tests stop after the first hit.
			if (draw_rect[0] != 0 && GameUtil.ChRectHitRect(SetMath.camera_pos[0] - SetMath.S_IMG_SIZE[this.data[SetMath.INFO_SIZEID]][0] / 2, SetMath.camera_pos[1], SetMath.S_IMG_SIZE[this.data[SetMath.INFO_SIZEID]][0], SetMath.S_IMG_SIZE[this.data[SetMath.INFO_SIZEID]][1], GameForm.VIEW_X, GameForm.VIEW_Y, GameForm.VIEW_W, draw_rect[0], false))
			{
				hitStrip = true;
			}
			if (draw_rect[1] != 0 && !hitStrip && GameUtil.ChRectHitRect(SetMath.camera_pos[0] - SetMath.S_IMG_SIZE[this.data[SetMath.INFO_SIZEID]][0] / 2, SetMath.camera_pos[1], SetMath.S_IMG_SIZE[this.data[SetMath.INFO_SIZEID]][0], SetMath.S_IMG_SIZE[this.data[SetMath.INFO_SIZEID]][1], GameForm.VIEW_W - draw_rect[1], GameForm.VIEW_Y, draw_rect[1], GameForm.VIEW_H, false))
			{
				hitStrip = true;
			}
			if (draw_rect[2] != 0 && !hitStrip && GameUtil.ChRectHitRect(SetMath.camera_pos[0] - SetMath.S_IMG_SIZE[this.data[SetMath.INFO_SIZEID]][0] / 2, SetMath.camera_pos[1], SetMath.S_IMG_SIZE[this.data[SetMath.INFO_SIZEID]][0], SetMath.S_IMG_SIZE[this.data[SetMath.INFO_SIZEID]][1], GameForm.VIEW_X, GameForm.VIEW_Y + GameForm.VIEW_H - draw_rect[2], GameForm.VIEW_W, draw_rect[2], false))
			{
				hitStrip = true;
			}
			if (draw_rect[3] != 0 && !hitStrip && GameUtil.ChRectHitRect(SetMath.camera_pos[0] - SetMath.S_IMG_SIZE[this.data[SetMath.INFO_SIZEID]][0] / 2, SetMath.camera_pos[1], SetMath.S_IMG_SIZE[this.data[SetMath.INFO_SIZEID]][0], SetMath.S_IMG_SIZE[this.data[SetMath.INFO_SIZEID]][1], GameForm.VIEW_X, GameForm.VIEW_Y, draw_rect[3], GameForm.VIEW_H, false))
			{
				hitStrip = true;
			}
			if (this.furniture_set == null)
			{
				int sebIndex = 0;
				int imgIndex = 0;
				if (this.data[SetMath.INFO_SIZEID] == 0)
				{
					sebIndex = 0;
					imgIndex = 3;
				}
				else
				{
					if (this.data[SetMath.INFO_SIZEID] == 1)
					{
						sebIndex = 1;
						imgIndex = 4;
					}
					else
					{
						if (this.data[SetMath.INFO_SIZEID] == 2)
						{
							sebIndex = 2;
							imgIndex = 5;
						}
					}
				}
				// Unlike Draw_offscreen, the depth key here has no OFFSCREEN_DEPTH_OFF added.
				this.apdat_.InsertGameObject(6, this.index, SetMath.camera_pos[1] + SetMath.S_IMG_SIZE[this.data[SetMath.INFO_SIZEID]][1], imgIndex, sebIndex, 0, SetMath.camera_pos[0], SetMath.camera_pos[1], false);
			}
		}

		public void Draw_afterZSortDraw(Graphics g)
		{
			Camera.ConvertAddressAndCellToScreen(this.apdat_.GetNowStoreIndex(), this.data[SetMath.INFO_X], this.data[SetMath.INFO_Y], this.data[SetMath.INFO_CELL], SetMath.screen_pos);
			Camera.ConvertScreenToCamera(SetMath.screen_pos, SetMath.camera_pos);
			if (!Camera.ChDisplayable(SetMath.camera_pos[0], SetMath.camera_pos[1] + SetMath.S_IMG_SIZE[this.data[SetMath.INFO_SIZEID]][1] / 2, SetMath.S_IMG_SIZE[this.data[SetMath.INFO_SIZEID]][0] / 2, SetMath.S_IMG_SIZE[this.data[SetMath.INFO_SIZEID]][1] / 2))
			{
				return;
			}
			// Debug marker: an 8×8 square in the state's colour near the table.
			if (Config.DEBUG_CMD && Map.FLG_DISP_TABLEUSETIME == 2)
			{
				g.SetColor(this.state_color[this.state]);
				g.FillRect((float)(SetMath.camera_pos[0] - 4 - 10), (float)(SetMath.camera_pos[1] - 4 + 10), 8f, 8f);
			}
			// The overlay below needs a nonzero notDisp_cnt, so the debug marker above can still
			// draw when it is zero.
			if (this.apdat_.camera.notDisp_cnt == 0)
			{
				return;
			}
			if (this.flg_disp)
			{
				int sebIndex = 0;
				int imgIndex = 0;
				if (this.data[SetMath.INFO_SIZEID] == 0)
				{
					sebIndex = 0;
					imgIndex = 0;
				}
				else
				{
					if (this.data[SetMath.INFO_SIZEID] == 1)
					{
						sebIndex = 1;
						imgIndex = 1;
					}
					else
					{
						if (this.data[SetMath.INFO_SIZEID] == 2)
						{
							sebIndex = 2;
							imgIndex = 2;
						}
					}
				}
				if (!this.apdat_.test_.Ch_mode() && this.apdat_.camera.flg_disp)
				{
					// Draws immediately instead of queuing. flg_disp is also cleared by Draw, so
					// whichever of the two reaches it first while it is set consumes the request.
					this.apdat_.DrawSeb(g, SetMath.camera_pos[0], SetMath.camera_pos[1], this.apdat_.resCom_.seb[sebIndex], this.apdat_.resCom_.img[imgIndex], 0);
				}
				this.flg_disp = false;
			}
		}

		/// <summary>
		/// Only swaps the set; state and dish records are left as they are.
		/// </summary>
		public void SetFurnitureSet(FurnitureSet furniture_set)
		{
			this.furniture_set = furniture_set;
		}

		/// <summary>
		/// Clearing the set also frees the table and finishes its dishes via ClearTable.
		/// </summary>
		public void RemoveFunitureSet(int map_id)
		{
			this.furniture_set = null;
			this.ClearTable(map_id);
		}

		/// <summary>
		/// Frees the table, which clears the dish flags, and has the human manager finish this
		/// table's dishes. A pending build still reverts the state to STATE_BUILD inside
		/// ChangeState.
		/// </summary>
		public void ClearTable(int map_id)
		{
			this.ChangeState(SetMath.STATE_FREE);
			this.apdat_.hm.FinishDish(map_id, this.index);
		}

		/// <summary>
		/// Builds the outgoing and returning chair curves from CHAIR_MOVE_DIS over CHAIR_MOVE_TIME
		/// steps. They are static and shared by every table.
		/// </summary>
		public static void CreateChairMoveData()
		{
			Test test = AppData.GetInstance().test_;
			SetMath.CHAIR_OFF = test.Test_v0DataSet(SetMath.CHAIR_MOVE_DIS, SetMath.CHAIR_MOVE_TIME);
			SetMath.CHAIR_OFF_BACK = test.Test_v0DataSet(SetMath.CHAIR_MOVE_DIS, SetMath.CHAIR_MOVE_TIME, false);
		}

		/// <summary>
		/// Ignored while the chair is already in a movement phase, so repeated calls cannot restart
		/// it.
		/// </summary>
		public void Start_chairMove(int chair_id)
		{
			if (this.chairMove_mode[chair_id] == SetMath.CHAIRMOVE_MODE_INIT)
			{
				// The chair curves are built on first use; only the debug menu built them before.
				if (SetMath.CHAIR_OFF == null) SetMath.CreateChairMoveData();
				this.chairMove_mode[chair_id] = SetMath.CHAIRMOVE_MODE_GO;
				this.chairMove_cnt[chair_id] = 0;
			}
		}

		public void Update(int map_id)
		{
			if (this.state == SetMath.STATE_BUILD)
			{
				this.state_cnt++;
				// With build_anime ending at 89, the build completes on the 89th update.
				if (this.state_cnt >= this.build_anime[this.build_anime.Length - 1])
				{
					this.BuildTableFinish();
				}
			}
			// Chair timeline: GO counts 1,2,3,4 and stops at 4, then WAIT counts 4 down to 0, then
			// RETURN counts 3 down to 0. A full nudge therefore takes 12 updates.
			for (int i = 0; i < 2; i++)
			{
				if (this.chairMove_mode[i] == SetMath.CHAIRMOVE_MODE_GO)
				{
					this.chairMove_cnt[i]++;
					if (this.chairMove_cnt[i] >= SetMath.CHAIR_MOVE_TIME - 1)
					{
						this.chairMove_cnt[i] = SetMath.CHAIR_MOVE_TIME - 1;
						this.chairMove_mode[i] = SetMath.CHAIRMOVE_MODE_WAIT;
						this.chairMove_waitCnt[i] = SetMath.CHAIR_MOVE_WAIT;
					}
				}
				else
				{
					if (this.chairMove_mode[i] == SetMath.CHAIRMOVE_MODE_WAIT)
					{
						this.chairMove_waitCnt[i]--;
						if (this.chairMove_waitCnt[i] <= 0)
						{
							this.chairMove_waitCnt[i] = 0;
							this.chairMove_mode[i] = SetMath.CHAIRMOVE_MODE_RETURN;
						}
					}
					else
					{
						if (this.chairMove_mode[i] == SetMath.CHAIRMOVE_MODE_RETURN)
						{
							this.chairMove_cnt[i]--;
							if (this.chairMove_cnt[i] <= 0)
							{
								this.chairMove_cnt[i] = 0;
								this.chairMove_mode[i] = SetMath.CHAIRMOVE_MODE_INIT;
							}
						}
					}
				}
			}
			// All six dish rows count, used or not, so a registered dish's negative delay reaches
			// 0 after its wait frames.
			if (this.state == SetMath.STATE_WAIT_DISH)
			{
				for (int j = 0; j < this.dish_param.Length; j++)
				{
					this.dish_param[j][SetMath.DP_FRAME]++;
				}
			}
			else
			{
				if (this.state == SetMath.STATE_DISH)
				{
					for (int k = 0; k < this.dish_param.Length; k++)
					{
						this.dish_param[k][SetMath.DP_FRAME]++;
					}
					this.state_cnt++;
					// One frame before HUMAN_EATING_TIME the diners stop eating; on the next frame
					// the table decides between a reorder and the register.
					if (this.state_cnt == Human.HUMAN_EATING_TIME - 1)
					{
						this.Proc_customerStopEat();
					}
					else
					{
						if (this.state_cnt == Human.HUMAN_EATING_TIME)
						{
							if (this.furniture_set == null)
							{
								this.Proc_customerReturn();
							}
							else
							{
								// No reorder when ChThroughTime(REOLDER_PROHIBIT) is true or the
								// customer has a manage plan.
								bool noReorder = false;
								noReorder = this.apdat_.frmGame_.ChThroughTime(SetMath.REOLDER_PROHIBIT);
								if (this.using_customer.managePlan_id_ != -1)
								{
									noReorder = true;
								}
								int reorderRate = 0;
								// The chance is the guest's appetite (0..100 mapped onto 0..5)
								// plus the store high score (0..100 mapped onto 0..10), so at most
								// 15 percent. Appetite 60 and score 50 give 3 + 5 = 8, passed when
								// Random(100) is below 8.
								if (!noReorder && this.using_customer.data_index != -1)
								{
									Guest guest = this.apdat_.guest_[this.using_customer.data_index];
									int appetitePart = GameUtil.RateConvert(guest.appetite_, 0, 100, 0, 5, true);
									int scorePart = GameUtil.RateConvert(guest.storeEva_highScore, 0, 100, 0, 10, true);
									reorderRate = appetitePart + scorePart;
								}
								if (noReorder)
								{
									this.Proc_customerReturn();
								}
								else
								{
									if (GameUtil.Random(100) < reorderRate)
									{
										// Reordering returns to STATE_OLDER_YET, which restarts
										// the stay clock. Event 204 runs once, the customer gets
										// state 3 and a speech bubble, and bit 2048 is set on the
										// customer and every group member.
										this.ChangeState(SetMath.STATE_OLDER_YET);
										if (this.using_customer != null)
										{
											if (!this.apdat_.CheckAlreadyEvent(204))
											{
												this.apdat_.ExecEvent(204, null, null);
											}
											this.using_customer.ChangeState(3);
											this.using_customer.Proc_registFukidashi(0, 16, GameUtil.Random(Human.ef_fukiMessage[16].Length));
											this.using_customer.flag_ = BitUtil.On(this.using_customer.flag_, 2048);
											if (this.using_customer.group != null)
											{
												for (int l = 0; l < this.using_customer.group.sub.Length; l++)
												{
													this.using_customer.group.sub[l].flag_ = BitUtil.On(this.using_customer.group.sub[l].flag_, 2048);
												}
											}
										}
										else
										{
											this.Proc_customerReturn();
										}
									}
									else
									{
										this.Proc_customerReturn();
									}
								}
							}
						}
					}
				}
				else
				{
					// The customer is sent to the register once PERFORMANCE_ACCEPT_TIME frames
					// pass in this state.
					if (this.state == SetMath.STATE_PERFORMANCE_ACCEPT)
					{
						this.state_cnt++;
						if (this.state_cnt >= SetMath.PERFORMANCE_ACCEPT_TIME)
						{
							this.Proc_customerReturn();
						}
					}
					else
					{
						if (this.state == SetMath.STATE_REGI)
						{
							this.state_cnt++;
						}
						else
						{
							if (this.state == SetMath.STATE_OLDER_YET)
							{
								this.state_cnt++;
							}
						}
					}
				}
			}
			// Only the ordering and eating states add to temp_tableCnt, which ChangeState turns
			// into a use time.
			if (this.state == SetMath.STATE_OLDER_YET || this.state == SetMath.STATE_OLDER || this.state == SetMath.STATE_WAIT_DISH || this.state == SetMath.STATE_DISH)
			{
				this.temp_tableCnt++;
			}
			if (this.state == SetMath.STATE_OLDER_YET || this.state == SetMath.STATE_OLDER || this.state == SetMath.STATE_WAIT_DISH || this.state == SetMath.STATE_DISH || this.state == SetMath.STATE_PERFORMANCE_ACCEPT || this.state == SetMath.STATE_PERFORMANCE_WAITCLERK || this.state == SetMath.STATE_PERFORMANCE_PRIPARE || this.state == SetMath.STATE_PERFORMANCE)
			{
				bool timeUp = false;
				// A stay ends at the moment ChThroughTimeJust reports CUSTOMER_RETURN_NIGHT, or
				// when CUSTOMER_RETURN_TIME game seconds have passed since tableUseStart_sec.
				timeUp = this.apdat_.frmGame_.ChThroughTimeJust(GameForm.CUSTOMER_RETURN_NIGHT);
				if (!timeUp)
				{
					int nowSec = this.apdat_.frmGame_.GetGameSec();
					// The game second is treated as wrapping at 144: a start of 140 and a current
					// value of 5 give 149 - 140 = 9 seconds.
					if (nowSec < this.tableUseStart_sec)
					{
						nowSec += 144;
					}
					if (nowSec - this.tableUseStart_sec >= GameForm.CUSTOMER_RETURN_TIME)
					{
						timeUp = true;
					}
				}
				if (timeUp)
				{
					if (!this.apdat_.CheckAlreadyEvent(140))
					{
						this.apdat_.ExecEvent(140, null, null);
					}
					Human customer = this.GetUsingCustomer();
					if (customer != null)
					{
						// A customer counts as having eaten when the table is in STATE_DISH or
						// they have finished at least one dish. Such a customer goes through the
						// register, while others get state 10 and group members state 12.
						bool hasEaten = false;
						if (this.state == SetMath.STATE_DISH || customer.dish_num > 0)
						{
							hasEaten = true;
						}
						// ClearTable runs before the REGI change. The customer reference is kept,
						// so ChangeState(STATE_REGI) can still record the use time and send the
						// customer to state 7.
						this.ClearTable(customer.map_id);
						customer.ClearScript();
						customer.AddCommandFlagOff(28);
						customer.Proc_registPartChair(customer);
						customer.AddCommandChangeSeb(0);
						if (!hasEaten)
						{
							customer.AddCommandChangeState(10);
						}
						else
						{
							this.ChangeState(SetMath.STATE_REGI);
						}
						if (customer.group != null)
						{
							for (int m = 0; m < customer.group.sub.Length; m++)
							{
								Human human = customer.group.sub[m];
								human.ClearScript();
								human.AddCommandFlagOff(28);
								human.Proc_registPartChair(human);
								human.AddCommandChangeSeb(0);
								human.AddCommandChangeState(12);
							}
						}
					}
				}
			}
			if (this.state == SetMath.STATE_PERFORMANCE_WAITCLERK || this.state == SetMath.STATE_PERFORMANCE_PRIPARE || this.state == SetMath.STATE_PERFORMANCE)
			{
				Human customer = this.GetUsingCustomer();
				if (customer != null)
				{
					int customerMapId = customer.map_id;
					if (customerMapId != -1)
					{
						Store store = PlayerData.GetInstance().now_store[customerMapId];
						if (store != null)
						{
							bool clerkInHall = false;
							// The customer is sent off when the performing clerk id is no longer
							// in the store's clerk_hall.
							for (int hallSlot = 0; hallSlot < store.clerk_hall.Length; hallSlot++)
							{
								if (store.clerk_hall[hallSlot] == this.performerClerkId_)
								{
									clerkInHall = true;
									break;
								}
							}
							if (!clerkInHall)
							{
								this.Proc_customerReturn();
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Every change zeroes state_cnt and eva_task. Entering FREE clears the dish flags, and
		/// entering OLDER_YET restarts temp_tableCnt and the stay clock. Entering REGI with a
		/// customer records the use time and sends the customer to state 7. The entry actions of
		/// nextState run before the build check at the end.
		/// </summary>
		public void ChangeState(int nextState)
		{
			int prevState = this.state;
			this.state = nextState;
			this.state_cnt = 0;
			this.eva_task = 0;
			if (this.state == SetMath.STATE_FREE)
			{
				for (int i = 0; i < this.dish_flg.Length; i++)
				{
					this.dish_flg[i] = false;
				}
			}
			if (this.state == SetMath.STATE_OLDER_YET)
			{
				this.temp_tableCnt = 0;
				this.tableUseStart_sec = this.apdat_.frmGame_.GetGameSec();
			}
			if (this.state == SetMath.STATE_REGI && this.using_customer != null)
			{
				// Frames times FRAME_TIME1 are mapped from 0..10800 onto 0..1440. A product of
				// 5400 gives 720, which updates this map's minimum and maximum, where -1 means
				// unset.
				int useTime = GameUtil.RateConvert(this.temp_tableCnt * AppData.FRAME_TIME1, 0, 10800, 0, 1440, true);
				int map_id = this.using_customer.map_id;
				if (Map.TEMP_USETIME_MIN[map_id] == -1 || Map.TEMP_USETIME_MIN[map_id] > useTime)
				{
					Map.TEMP_USETIME_MIN[map_id] = useTime;
				}
				if (Map.TEMP_USETIME_MAX[map_id] == -1 || Map.TEMP_USETIME_MAX[map_id] < useTime)
				{
					Map.TEMP_USETIME_MAX[map_id] = useTime;
				}
				this.using_customer.ClearScript();
				this.using_customer.AddCommandChangeState(7);
			}
			// A build cannot be interrupted: leaving STATE_BUILD while a build id is pending
			// re-enters it and restarts the animation at frame 0. The nested call's previous state
			// is nextState, so this does not recurse further.
			if (prevState == SetMath.STATE_BUILD && this.build_fSetId != SetMath.BUILD_FSETID_NONE)
			{
				this.ChangeState(SetMath.STATE_BUILD);
			}
		}

		/// <summary>
		/// Fills row group_older (0..5). The frame starts at -wait, so the dish appears only after
		/// wait frames of counting in Update.
		/// </summary>
		public void Proc_registDishParam(int talbe_opt, int menu_id, int group_older, int chair_id, int s_max, int s_index, int wait)
		{
			this.dish_flg[group_older] = true;
			this.dish_param[group_older][SetMath.DP_TABLEOPT] = talbe_opt;
			this.dish_param[group_older][SetMath.DP_MENUID] = menu_id;
			this.dish_param[group_older][SetMath.DP_CHAIRID] = chair_id;
			this.dish_param[group_older][SetMath.DP_SEATMAX] = s_max;
			this.dish_param[group_older][SetMath.DP_INDEX] = s_index;
			this.dish_param[group_older][SetMath.DP_FRAME] = -wait;
		}

		/// <summary>
		/// Only the flags are cleared; row contents stay until overwritten.
		/// </summary>
		public void Proc_deleteDishParam()
		{
			for (int i = 0; i < this.dish_flg.Length; i++)
			{
				this.dish_flg[i] = false;
			}
		}

		/// <summary>
		/// Outlines one piece with a yellow rectangle from its sprite's width and height (sprite
		/// entries 4 and 5), bottom-centred on the piece. It requires furniture_set to be non-null.
		/// </summary>
		public void DrawFurnitureFrame(Graphics g, int index)
		{
			Camera.ConvertAddressAndCellToScreen(this.apdat_.GetNowStoreIndex(), this.data[SetMath.INFO_X], this.data[SetMath.INFO_Y], this.data[SetMath.INFO_CELL], SetMath.screen_pos);
			Camera.ConvertScreenToCamera(SetMath.screen_pos, SetMath.camera_pos);
			Furniture furniture = null;
			if (this.furniture_set.funiture_[index] != -1)
			{
				furniture = this.apdat_.furniture_[this.furniture_set.funiture_[index]];
			}
			else
			{
				return;
			}
			int[] setOff = this.furniture_set.set_off_;
			int cellCountW = SetMath.S_MATH[this.data[SetMath.INFO_SIZEID]][0];
			int cellCountH = SetMath.S_MATH[this.data[SetMath.INFO_SIZEID]][1];
			int frame_num = 0;
			int offX = setOff[index * 2] * (30 * cellCountW) / 100;
			int offY = setOff[index * 2] * (15 * cellCountW) / 100;
			offX += setOff[index * 2 + 1] * (-30 * cellCountH) / 100;
			offY += setOff[index * 2 + 1] * (15 * cellCountH) / 100;
			int[] sprite = this.apdat_.resFurniture_.seb[furniture.seb_].GetSprite(frame_num, 0);
			int spriteW = sprite[4];
			int spriteH = sprite[5];
			g.SetColor(Graphics.GetColorOfRGB(255, 255, 0));
			g.DrawRect((float)(SetMath.camera_pos[0] + offX - spriteW / 2), (float)(SetMath.camera_pos[1] + offY - spriteH), (float)spriteW, (float)spriteH);
		}

		/// <summary>
		/// Runs one frame before eating ends. The customer and each group member gain one dish and
		/// are scripted back to sitting idle, and the store evaluation is applied once for the
		/// customer.
		/// </summary>
		private void Proc_customerStopEat()
		{
			this.using_customer.dish_num++;
			this.using_customer.ClearScript();
			this.using_customer.AddCommandFlagOff(4);
			this.using_customer.AddCommandBaseSit(this.using_customer.GetChairId());
			this.using_customer.AddCommandIdle(2);
			if (this.using_customer.group != null)
			{
				for (int i = 0; i < this.using_customer.group.sub.Length; i++)
				{
					Human human = this.using_customer.group.sub[i];
					human.dish_num++;
					human.ClearScript();
					human.AddCommandFlagOff(4);
					human.AddCommandBaseSit(human.GetChairId());
					human.AddCommandIdle(2);
				}
			}
			PlayerData.CustomerGetStoreEva(2, this.using_customer);
		}

		/// <summary>
		/// Sends the table to STATE_REGI, whose entry action records the use time and moves the
		/// customer on.
		/// </summary>
		public void Proc_customerReturn()
		{
			this.ChangeState(SetMath.STATE_REGI);
		}

		/// <summary>
		/// Takes one unit of the set from haveNum_ and clears the current set, so only the build
		/// animation draws until it finishes. build_fSetId is stored before ChangeState, so the
		/// build check sees it.
		/// </summary>
		public void BuildTable(int fSet_id)
		{
			this.build_fSetId = fSet_id;
			this.apdat_.furnitureSet_[this.build_fSetId].haveNum_--;
			this.furniture_set = null;
			this.ChangeState(SetMath.STATE_BUILD);
		}

		/// <summary>
		/// The build id is cleared before ChangeState, or the build check would send the table
		/// straight back into STATE_BUILD.
		/// </summary>
		public void BuildTableFinish()
		{
			this.furniture_set = this.apdat_.furnitureSet_[this.build_fSetId];
			this.build_fSetId = SetMath.BUILD_FSETID_NONE;
			this.ChangeState(SetMath.STATE_FREE);
			this.apdat_.frmGame_.SetAllDraw();
		}
	}
}
