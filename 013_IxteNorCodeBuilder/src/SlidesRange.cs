using System.Collections.Generic;

namespace IxteNor.CodeBuilder
{
    /// <summary>
    /// Slide numbers (1-based) of a range text such as "1-3,5": comma-separated single numbers
    /// and ascending from-to pairs.
    /// </summary>
    public class SlidesRange
    {
        private readonly List<int> _slideNumbers = new List<int>();

        public List<int> SlideNumbers
        {
            get { return _slideNumbers; }
        }

        public void Reset()
        {
            _slideNumbers.Clear();
        }

        /// <summary>
        /// Adds the slide numbers of the text in the order written and returns true. Returns false
        /// and adds nothing if any part is not a number or an ascending pair, or lies outside
        /// 1..slideCount.
        /// </summary>
        public bool ParseRange(string range, int slideCount)
        {
            if (range == null || range.Trim().Length == 0)
                return false;

            List<int> numbers = new List<int>();
            foreach (string part in range.Split(','))
            {
                string[] bounds = part.Split('-');
                int from, to;
                if (bounds.Length == 1)
                {
                    if (!ParseNumber(bounds[0], slideCount, out from))
                        return false;
                    to = from;
                }
                else if (bounds.Length == 2)
                {
                    if (!ParseNumber(bounds[0], slideCount, out from) || !ParseNumber(bounds[1], slideCount, out to) || from > to)
                        return false;
                }
                else
                {
                    return false;
                }

                for (int i = from; i <= to; i++)
                    numbers.Add(i);
            }

            _slideNumbers.AddRange(numbers);
            return true;
        }

        private static bool ParseNumber(string text, int slideCount, out int number)
        {
            text = text.Trim();
            number = 0;
            if (text.Length == 0)
                return false;
            foreach (char c in text)
            {
                if (c < '0' || c > '9')
                    return false;
            }
            return int.TryParse(text, out number) && number >= 1 && number <= slideCount;
        }
    }
}
