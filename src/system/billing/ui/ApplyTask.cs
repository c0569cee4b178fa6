/*
 * Describes one pending billing action, either a provision or a cancel, for a purchased
 * BillingItem or for a gift string. Init derives the name, product id, provision type and value
 * from the item, or parses them out of the gift. When a gift has no name, the name is looked up
 * among the manager's items. Serialize writes only the item index, gift text, type and notice
 * flag; Deserialize reads them back in the same order and calls Init to rebuild the other fields.
 */
using java.io;
using kairo.unity.util;
using system.billing.ui;

namespace system.billing.ui
{
	public class ApplyTask
	{
		public const int TYPE_PROVISION = 0;
		public const int TYPE_CANCEL = 1;

		public BillingItem item_;
		public SecureString gift_;
		public bool notice_;
		public bool lock_;
		public int type_;
		public SecureString name_;
		public SecureString productId_;
		public SecureString provisionType_;
		public SecureString provisionValueS_;
		public SecureInt provisionValueI_ = new SecureInt();
		public int talkCharaId_;
		public SecureString talkText_;

		/// <summary>
		/// Leaves most fields null; meant to be filled by Deserialize.
		/// </summary>
		public ApplyTask()
		{
		}

		public ApplyTask(BillingItem item, int type, bool notice)
		{
			Init(item, string.Empty, type, notice);
		}

		public ApplyTask(string gift)
		{
			Init(null, gift, TYPE_PROVISION, true);
		}
		
		private void  Init(BillingItem item, string gift, int type, bool notice)
		{
			item_ = item;
			// A null gift becomes empty, so gift_ itself is never null after Init.
			gift_ = new SecureString(gift == null ? string.Empty : gift);
			type_ = type;
			notice_ = notice;
			lock_ = false;
			name_ = new SecureString(string.Empty);
			productId_ = new SecureString(string.Empty);
			provisionType_ = new SecureString(string.Empty);
			provisionValueS_ = new SecureString(string.Empty);
			provisionValueI_ = new SecureInt(0);
			if (item_ != null)
			{
				name_ = new SecureString(item_.GetName());
				productId_ = new SecureString(item_.GetProductId());
				provisionType_ = new SecureString(item_.GetProvisionType());
				provisionValueS_ = new SecureString(item_.GetProvisionValueText());
				provisionValueI_ = new SecureInt(item_.GetProvisionValue());
			}
			else if (gift_.Length() > 0)
			{
				// A gift holding a tab is parsed as "character id<tab>text" for a talk message; a
				// non-numeric id makes ParseInt throw.
				if (gift_.IndexOf('\t') != - 1)
				{
					string[] splt = StringUtil.Split(gift_.ToString(), "\t");
					talkCharaId_ = java.lang.JInteger.ParseInt(splt[0]);
					talkText_ = new SecureString(splt[1]);
				}
				else if (!gift_.StartsWith("@"))
				{
					string[] splt = StringUtil.Split(gift_.ToString(), ",");
					productId_ = new SecureString(splt[0]);
					if (1 < splt.Length)
					{
						name_ = new SecureString(splt[1]);
					}
					// The product id splits on "_" into type and value; for example, "coin_500"
					// gives type "coin" and value text "500".
					splt = StringUtil.Split(productId_.Get(), "_");
					if (0 < splt.Length)
					{
						provisionType_ = new SecureString(splt[0]);
					}
					if (1 < splt.Length)
					{
						provisionValueS_ = new SecureString(splt[1]);
					}
					try
					{
						// "on" and "off" map to 1 and 0; if parsing any other value fails, the
						// value stays at the 0 set above.
						if (provisionValueS_.Equals("on"))
						{
							provisionValueI_ = new SecureInt(1);
						}
						else if (provisionValueS_.Equals("off"))
						{
							provisionValueI_ = new SecureInt(0);
						}
						else
						{
							provisionValueI_ = new SecureInt(java.lang.JInteger.ParseInt(provisionValueS_.Get()));
						}
					}
					catch (System.Exception e)
					{
					}
					if (name_.Length() == 0)
					{
						// Among items with the same provision type, an exact value-text match
						// comes first, then one where both values exceed 1, then any other; the
						// last item found in each group wins.
						BillingManager bm = BillingManager.GetInstance();
						BillingItem[] bitems = bm.GetItems();
						BillingItem select = null, control, normal;
						select = control = normal = null;
						for (int i = 0; i < bitems.Length; i++)
						{
							if (bitems[i] == null)
							{
								continue;
							}
							if (!bitems[i].GetProvisionType().Equals(SecureString.ToString(provisionType_)))
							{
								continue;
							}
							if (bitems[i].GetProvisionValueText().Equals(SecureString.ToString(provisionValueS_)))
							{
								select = bitems[i];
							}
							else if (bitems[i].GetProvisionValue() > 1 && provisionValueI_.Get() > 1)
							{
								control = bitems[i];
							}
							else
							{
								normal = bitems[i];
							}
						}
						
						if (select != null)
						{
							name_ = new SecureString(select.GetName());
						}
						else if (control != null)
						{
							name_ = new SecureString(control.GetName());
						}
						else if (normal != null)
						{
							name_ = new SecureString(normal.GetName());
						}
					}
				}
			}
		}
		
		public void  Serialize(OutputStream os)
		{
			// -1 marks a task without an item; Deserialize maps any index outside the item array
			// to no item.
			StreamUtil.WriteInt(os, (item_ == null) ? - 1 : item_.id_);
			StreamUtil.WriteString(os, (gift_ == null) ? string.Empty : gift_.Get());
			StreamUtil.WriteByte(os, (byte) type_);
			StreamUtil.WriteBoolean(os, notice_);
		}
		
		public void  Deserialize(InputStream stream)
		{
			BillingManager bm = BillingManager.GetInstance();
			BillingItem[] bitems = bm.GetItems();
			item_ = null;
			int id = StreamUtil.ReadInt(stream);
			if (0 <= id && id < bitems.Length)
			{
				item_ = bitems[id];
			}
			gift_ = new SecureString(StreamUtil.ReadString(stream));
			type_ = StreamUtil.ReadByte(stream);
			notice_ = StreamUtil.ReadBoolean(stream);
			// Rebuilds the derived fields from the restored item and gift instead of storing them.
			Init(item_, SecureString.ToString(gift_), type_, notice_);
		}
		
		public bool  Enable()
		{
			return IsItem() || IsGift();
		}
		public bool  IsItem()
		{
			return (item_ != null);
		}
		public bool  IsGift()
		{
			return (gift_ != null && gift_.Length() > 0);
		}
		public bool  IsGiftScript()
		{
			return (gift_ != null && gift_.Length() > 0 && gift_.StartsWith("@"));
		}
		public bool  IsGameApply()
		{
			// Gifts always apply in the game; items apply only when their check 2 passes.
			return (IsGift() || (IsItem() && item_.Check(2)));
		}
		
		public bool  Equals(ApplyTask obj)
		{
			// Items compare by reference and type, gifts by text, two empty tasks are equal, and a
			// mixed pair is not.
			if (IsItem() && obj.IsItem())
			{
				return item_ == obj.item_ && type_ == obj.type_;
			}
			else if (IsGift() && obj.IsGift())
			{
				return gift_.Equals(obj.gift_);
			}
			else if (!IsGift() && !IsItem() && !obj.IsGift() && !obj.IsItem())
			{
				return true;
			}
			return false;
		}
	}
}
