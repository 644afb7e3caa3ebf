/*
 * Declares cron item kinds and an interface for objects that carry a cron entry.
 */
namespace Landevik.Common.Data.Cron
{
	public enum CronItemType
	{
		None = 0,
		Minute,
		Hour,
		WeekDay
	}
		
	public interface ICronProperties
	{
		CronEntry Cron { get; set; }
		void SetAsRelative (bool _relative);
	}
}
