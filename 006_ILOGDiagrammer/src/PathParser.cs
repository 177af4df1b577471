using System;
using System.IO;

namespace ILOG.Diagrammer
{
    /// <summary>
    /// Reads path geometry in the SVG path syntax that <see cref="PathData.GetGeometry"/> writes
    /// (M, L, H, V, C, S, Q, T, A and Z, lower case for coordinates relative to the current point,
    /// a repeated command letter left out) and adds the segments to a <see cref="PathData"/>.
    /// </summary>
    internal class PathParser : ILOG.Diagrammer.SVG.SimpleParser
    {
        private readonly PathData _data;
        private Point2D _current;
        private Point2D _figureStart;
        private Point2D _lastControl;
        private char _lastCommand;

        public PathParser(TextReader reader, PathData data) : base(reader)
        {
            _data = data;
        }

        public override void Parse()
        {
            ReadChar();
            SkipSpaces();
            char command = '\0';
            while (currentChar != -1)
            {
                if (char.IsLetter((char)currentChar) && currentChar != 'e' && currentChar != 'E')
                {
                    command = (char)currentChar;
                    ReadChar();
                    SkipSpaces();
                }
                else if (command == '\0')
                    throw new FormatException("Path data must begin with a command.");
                ParseSegment(command);
                // After a moveto, further coordinate pairs are linetos.
                if (command == 'M') command = 'L';
                else if (command == 'm') command = 'l';
                SkipSpaces();
            }
        }

        private Point2D ReadPoint(bool relative)
        {
            float x = ParseFloat();
            float y = ParseFloat();
            return relative ? new Point2D(_current.X + x, _current.Y + y) : new Point2D(x, y);
        }

        private void ParseSegment(char command)
        {
            bool relative = char.IsLower(command);
            char upper = char.ToUpperInvariant(command);
            switch (upper)
            {
                case 'M':
                    _current = ReadPoint(relative);
                    _figureStart = _current;
                    _data.AddSegment(new StartSegment(_current));
                    break;
                case 'L':
                    _current = ReadPoint(relative);
                    _data.AddSegment(new LineSegment(_current));
                    break;
                case 'H':
                    {
                        float x = ParseFloat();
                        _current = new Point2D(relative ? _current.X + x : x, _current.Y);
                        _data.AddSegment(new LineSegment(_current));
                    }
                    break;
                case 'V':
                    {
                        float y = ParseFloat();
                        _current = new Point2D(_current.X, relative ? _current.Y + y : y);
                        _data.AddSegment(new LineSegment(_current));
                    }
                    break;
                case 'C':
                case 'S':
                    {
                        Point2D p1 = upper == 'C' ? ReadPoint(relative) : Reflected('C', 'S');
                        Point2D p2 = ReadPoint(relative);
                        Point2D p3 = ReadPoint(relative);
                        _data.AddSegment(new BezierSegment(p1, p2, p3));
                        _lastControl = p2;
                        _current = p3;
                    }
                    break;
                case 'Q':
                case 'T':
                    {
                        Point2D p1 = upper == 'Q' ? ReadPoint(relative) : Reflected('Q', 'T');
                        Point2D p2 = ReadPoint(relative);
                        _data.AddSegment(new QuadraticBezierSegment(p1, p2));
                        _lastControl = p1;
                        _current = p2;
                    }
                    break;
                case 'A':
                    {
                        float rx = ParseFloat();
                        float ry = ParseFloat();
                        float rotation = ParseFloat();
                        bool largeArc = ParseFloat() != 0;
                        bool sweep = ParseFloat() != 0;
                        _current = ReadPoint(relative);
                        _data.AddSegment(new ArcSegment(_current, new Size2D(Math.Abs(rx), Math.Abs(ry)), rotation, largeArc, sweep));
                    }
                    break;
                case 'Z':
                    _data.AddSegment(new CloseSegment());
                    _current = _figureStart;
                    break;
                default:
                    throw new FormatException("Unknown path command '" + command + "'.");
            }
            _lastCommand = upper;
        }

        /// <summary>The previous control point mirrored about the current point, or the current point when the previous segment is of another kind.</summary>
        private Point2D Reflected(char curve, char shorthand)
        {
            if (_lastCommand != curve && _lastCommand != shorthand)
                return _current;
            return new Point2D(2 * _current.X - _lastControl.X, 2 * _current.Y - _lastControl.Y);
        }

        protected override short ParseCommand()
        {
            if ((currentChar >= '0' && currentChar <= '9') || currentChar == '.' || currentChar == '-' || currentChar == '+' || currentChar == 'e' || currentChar == 'E')
                return ParseValueCommand;
            return 0;
        }
    }
}
