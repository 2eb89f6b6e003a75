/*
 * Carries a progress message and optional numeric progress for display.
 */
namespace GarraRa.Models
{
    public class ProgressData
    {

        public ProgressData()
        {
        }

        public ProgressData(string text)
        {
            Text = text;
        }

        public ProgressData(string text, double current, double max = 100, double min = 0)
        {
            Text = text;
            Min = min;
            Max = max;
            Current = current;


        }
        public string? Text { get; set; }

        public double Min { get; set; }
        public double? Max { get; set; }

        public double? Current { get; set; }

        /// <summary>
        /// True only when Max and Current are set, Max exceeds Min and Current lies in [Min, Max].
        /// For example, Min 0, Max 100, Current 50 gives true, while the text-only constructors
        /// leave both null and give false.
        /// </summary>
        public bool HasProgressValue => Max is not null && Current is not null && Max > Min && Current >= Min && Current <= Max;
    }
}
