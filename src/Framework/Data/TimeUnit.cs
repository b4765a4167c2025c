/*
 * Lists time units from seconds up to months for time-based values.
 */
namespace Framework.Data
{
	public enum TimeUnit
	{
		SECONDS,
		MINUTES,
		HOURS,
		DAYS,
		WEEKS,
		MONTH
	}
}
