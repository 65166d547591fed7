using System;
using System.Reflection;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;
using DevExpress.Xpo.Metadata.Helpers;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;
using DorsaVo.Common.Tools;

namespace DorsaVo.Common.Data
{
	public class DatabaseEventManager<T, I, D> : IDatabaseEventManager, IDisposable
		where T : IDatabaseEvent
		where I : DatabaseEventItemBase
		where D : DatabaseInfoBase
	{
		public DatabaseEventManager(ILogger logger)
		{
			this.logger = logger;
			// ID stays -1 until EndEvent looks up the committed record.
			ID = -1;
			uniqueID = Guid.Empty;
			// Sizes are read once from I's Size attributes, and 100 is used when the property or
			// attribute is absent.
			categorySize = GetSizeAttribute("Category");
			messageSize = GetSizeAttribute("Message");
		}

		#region IDatabaseEventManager Members
		public IDatabaseEvent DatabaseEvent { get; set; }

		public int ID { get; set; }

		public bool AddEventItem(string category, DatabaseEventItemLevel level, string message)
		{
			return AddEventItem(category, level, message, DateTime.UtcNow);
		}

		public bool AddEventItem(string category, DatabaseEventItemLevel level, string message, DateTime dateTimeUtc)
		{
			if (!EventInProgress() || DatabaseEvent == null)
			{
				logger.Log("Event database is not started", LoggerLevel.Minimum);
				return false;
			}

			var type = typeof (I);
			var dbei = (I) Activator.CreateInstance(type, unitOfWork);
			dbei.EventTimeUtc = dateTimeUtc;
			dbei.Level = level;
			// Longer text is cut to the column size. For example, with Category size 128, a
			// 200-character category keeps its first 128 characters. A null category or message
			// throws at Length.
			dbei.Category = category.Length > categorySize ? category.Substring(0, categorySize) : category;
			dbei.Message = message.Length > messageSize ? message.Substring(0, messageSize) : message;

			dbei.Save();

			var x = DatabaseEvent.EventItems.Add(dbei);
			return true;
		}

		public bool BeginEvent(DatabaseEventType eventType)
		{
			return BeginEvent(eventType, string.Empty);
		}

		public bool BeginEvent(DatabaseEventType eventType, string description)
		{
			if (EventInProgress())
			{
				logger.Log("Event database is already started", LoggerLevel.Minimum);
				return false;
			}

			unitOfWork = DataAccess.Singleton.PersistenceLayer().UnitOfWork();
			DatabaseEvent = (IDatabaseEvent) (T) Activator.CreateInstance(typeof (T), unitOfWork);

			if (!string.IsNullOrEmpty(description))
			{
				DatabaseEvent.Description = description;
			}

			DatabaseEvent.EventType = eventType;
			DatabaseEvent.BeginTime = DateTime.UtcNow;

			DatabaseEvent.BeginVersion = GetDatabaseInfoVersion();
			DatabaseEvent.Save();
			// The UniqueID is kept because the integer ID is read back only after commit.
			uniqueID = DatabaseEvent.UniqueID;

			return true;
		}

		public void Dispose()
		{
			if (DatabaseEvent != null)
			{
				EndEvent();
			}
		}

		public bool EndEvent()
		{
			if (!EventInProgress())
			{
				logger.Log("Event database is not started", LoggerLevel.Minimum);
				return false;
			}

			DatabaseEvent.EndVersion = GetDatabaseInfoVersion();
			DatabaseEvent.EndTime = DateTime.UtcNow;
			DatabaseEvent.Save();
			unitOfWork.CommitChanges();
			// Runs in a fresh session on the shared data layer and returns -1 if no event has that
			// UniqueID.
			ID = GetIdFromUniqueID(uniqueID);
			DatabaseEvent = null;
			unitOfWork.Dispose();
			unitOfWork = null;

			return true;
		}

		public bool EventInProgress()
		{
			return unitOfWork != null;
		}

		public int GetIdFromUniqueID(Guid uniqueID)
		{
			using (var session = new Session(DataAccess.Singleton.PersistenceLayer().DataLayer))
			{
				var dbe = session.FindObject<T>(
					PersistentCriteriaEvaluationBehavior.InTransaction,
					new BinaryOperator("UniqueID", uniqueID));
				if (dbe != null)
				{
					return dbe.ID;
				}

				return -1;
			}
		}

		#endregion
		private int GetSizeAttribute(string propertyName)
		{
			var t = typeof (I);
			var p = t.GetProperty(propertyName);

			if (p != null)
			{
				var sizeAttr = ReflectionHelper.GetFirstOrDefaultAttribute<SizeAttribute>(p);
				if (sizeAttr != null)
				{
					return sizeAttr.Size;
				}
			}
			return 100;
		}

		private string GetDatabaseInfoVersion()
		{
			using (var info = new XPCollection<D>(unitOfWork))
			{
				if (info.Count == 0)
				{
					return string.Empty;
				}

				// When there are several info records, it logs and uses the first. An empty table
				// gives an empty version.
				if (info.Count > 1)
				{
					logger.Log(
						string.Format("Found {0} records in {1}. Using the first record found.", typeof (D).ToString(),
							info.Count), LoggerLevel.Normal);
				}

				var rec = info[0];
				return rec.SchemaVersion;
			}
		}

		private readonly ILogger logger;
		private Guid uniqueID;
		private UnitOfWork unitOfWork;
		private readonly int categorySize;
		private readonly int messageSize;
	}
}
