// Replacement for SOOMLA rewards (Soomla): a reward pays out when its schedule allows. Grants are
// remembered by reward ID for the session, since the game builds a new Reward for every action.
using System;
using System.Collections.Generic;
using System.Linq;
using Soomla.Store;

namespace Soomla {
	public abstract class Reward : SoomlaEntity<Reward> {
		internal static readonly Dictionary<string, List<DateTime>> grants = new Dictionary<string, List<DateTime>>();
		public Schedule Schedule = Schedule.AnyTimeOnce();

		protected Reward(string id, string name) : base(name, "", id) {
		}

		List<DateTime> Grants {
			get {
				if (!grants.TryGetValue(ID, out List<DateTime> list)) grants[ID] = list = new List<DateTime>();
				return list;
			}
		}

		public bool CanGive() { return Schedule.Approve(Grants); }

		public bool Give() {
			if (!CanGive()) return false;
			GiveInner();
			Grants.Add(DateTime.Now);
			return true;
		}

		protected abstract void GiveInner();
	}

	public class VirtualItemReward : Reward {
		public string AssociatedItemId;
		public int Amount;

		public VirtualItemReward(string id, string name, string associatedItemId, int amount) : base(id, name) {
			AssociatedItemId = associatedItemId; Amount = amount;
		}

		protected override void GiveInner() { StoreInventory.GiveItem(AssociatedItemId, Amount); }
	}

	public class Schedule {
		public enum Recurrence { EVERY_DAY, NONE }
		public Recurrence RequiredRecurrence = Recurrence.NONE;
		// Below 1 means no limit.
		public int ActivationLimit;

		public static Schedule AnyTimeOnce() { return AnyTimeLimited(1); }
		public static Schedule AnyTimeLimited(int activationLimit) { return new Schedule { ActivationLimit = activationLimit }; }
		public static Schedule AnyTimeUnLimited() { return AnyTimeLimited(0); }

		// A daily schedule counts only today's grants against the limit.
		internal bool Approve(List<DateTime> grants) {
			int counted = RequiredRecurrence == Recurrence.EVERY_DAY ? grants.Count(g => g.Date == DateTime.Now.Date) : grants.Count;
			return ActivationLimit < 1 || counted < ActivationLimit;
		}
	}
}
