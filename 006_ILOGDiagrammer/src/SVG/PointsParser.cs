/*
 * Parses an SVG coordinate list from a text reader into an array of Point2D, taking the numbers
 * two at a time as x then y until the reader is exhausted.
 */
using System.Collections;
using System.IO;

namespace ILOG.Diagrammer.SVG
{
    // --------------------------------------------------------------------------
    // Parser for SVG point lists.
    // --------------------------------------------------------------------------
    internal class PointsParser : SimpleParser
    {
        private const short ParseValue = 3;
        private const short ParseEnd = 4;

        private ArrayList _points;

        public PointsParser(TextReader reader) : base(reader)
        {
            _points = new ArrayList(10);
        }

        public override void Parse()
        {
            ReadChar();
            SkipSpaces();
            float x = ParseFloat();
            AddPoint(x, ParseFloat());
            // currentChar becomes -1 once input ends, so the loop reads pairs until then; the
            // first pair is read before the loop without any check.
            while (currentChar != -1)
            {
                x = ParseFloat();
                AddPoint(x, ParseFloat());
            }
        }

        private void AddPoint(float x, float y)
        {
            _points.Add(new Point2D(x, y));
        }

        public Point2D[] GetPoints()
        {
            Point2D[] ret = new Point2D[_points.Count];
            _points.CopyTo(ret);
            return ret;
        }

        protected override short ParseCommand()
        {
            // Digits, '.', signs and exponent letters mean a number follows, giving ParseValue
            // (3); anything else, including -1 at end of input, gives ParseEnd (4).
            switch (currentChar)
            {
                case '.':
                case '+': case '-':
                case 'E': case 'e':
                    return ParseValue;
            }
            if (currentChar < '0' || currentChar > '9')
                return ParseEnd;
            return ParseValue;
        }
    }
}
