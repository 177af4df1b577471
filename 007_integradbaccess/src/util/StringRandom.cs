/*
 * Builds a random string one character at a time. generateStringRandom reseeds the shared static
 * seed, then calls generateRandLetter once for each position. Each of those calls creates a new
 * Random from the current seed and then advances the seed for the next character. It maps that
 * generator's first draw to a character through a chain of remainder tests, so the characters
 * depend on the order of the calls.
 */
using System;
using System.Resources;

namespace integradbaccess.util {
    /// <summary>
    /// Builds short random strings from letters, digits and '.'. The output is not fit for secrets:
    /// each character comes from a Random seeded with a value derived from a fresh per-call starting value.
    /// </summary>
    public class StringRandom {

        /// <summary>
        /// Shared by both methods. generateStringRandom sets it once per call, and each
        /// generateRandLetter call reads it and then changes it.
        /// </summary>
        private static int _seed;

        /// <summary>
        /// Crea una instancia de la clase StringRandom
        /// </summary>
        public StringRandom() {
        }

        /// <summary>
        /// Genera un string random de longitud lenght
        /// </summary>
        /// <param name="length">Longitud del string random a generar</param>
        /// <returns>String random generado</returns>
        public static string generateStringRandom(int length) {

            // For a length of 0 or less the loop body never runs, so the method returns this empty
            // string.
            string result = "";
            // Reseeds from a new Guid on every call, so calls within the same clock tick start from
            // different seeds.
            _seed = Guid.NewGuid().GetHashCode();

            // The counter starts at 1 and runs through length, giving one character per position.
            // generateRandLetter divides the seed by this value, so it must never be 0.
            for (int i = 1; i < length + 1; i++) {
                result += generateRandLetter(i);
            }

            return result;
        }

        private static string generateRandLetter(int i) {
            // Only this generator's first Next() is used. Each character is therefore one draw
            // from a fresh generator, and the draw is fixed entirely by the seed value at this
            // point.
            Random ran = new Random(_seed);
            // Doubles the seed for the next character. In C#'s default unchecked context, doubling
            // past Int32.MaxValue wraps around. For example, 1,500,000,000 doubles to
            // -1,294,967,296, and a negative seed is then never reduced by the test below.
            _seed += _seed;
            // Scales a large seed back down. For example, a seed of 600,000,000 doubles to
            // 1,200,000,000; at i = 3 that exceeds 999,999,999 and becomes 400,000,000.
            if (_seed > 999999999)
                _seed /= i;
            // Next() returns a non-negative int below Int32.MaxValue, so every remainder below is
            // in 0 to 60.
            int intRan = ran.Next();

            // This first test compares the draw itself, not its remainder, so only a draw of
            // exactly 1 gives "A". Every later test uses intRan % 61. For example, a draw of 125
            // gives remainder 3, which returns "D".
            if (intRan == 1) {
                return "A";
            } else if (intRan % 61 == 1) {
                return "B";
            } else if (intRan % 61 == 2) {
                return "C";
            } else if (intRan % 61 == 3) {
                return "D";
            } else if (intRan % 61 == 4) {
                return "E";
            } else if (intRan % 61 == 5) {
                return "F";
            } else if (intRan % 61 == 6) {
                return "G";
            } else if (intRan % 61 == 7) {
                return "H";
            } else if (intRan % 61 == 8) {
                return "I";
            } else if (intRan % 61 == 9) {
                return "J";
            } else if (intRan % 61 == 10) {
                return "K";
            } else if (intRan % 61 == 11) {
                return "L";
            } else if (intRan % 61 == 12) {
                return "M";
            } else if (intRan % 61 == 13) {
                return "N";
            } else if (intRan % 61 == 14) {
                return "O";
            } else if (intRan % 61 == 15) {
                return "P";
            } else if (intRan % 61 == 16) {
                return "Q";
            } else if (intRan % 61 == 17) {
                return "R";
            } else if (intRan % 61 == 18) {
                return "S";
            } else if (intRan % 61 == 19) {
                return "T";
            } else if (intRan % 61 == 20) {
                return "U";
            } else if (intRan % 61 == 21) {
                return "V";
            } else if (intRan % 61 == 22) {
                return "W";
            } else if (intRan % 61 == 23) {
                return "X";
            } else if (intRan % 61 == 24) {
                return "Y";
            } else if (intRan % 61 == 25) {
                return "Z";
            } else if (intRan % 61 == 26) {
                return "a";
            } else if (intRan % 61 == 27) {
                return "b";
            } else if (intRan % 61 == 28) {
                return "c";
            } else if (intRan % 61 == 29) {
                return "d";
            } else if (intRan % 61 == 30) {
                return "e";
            } else if (intRan % 61 == 31) {
                return "f";
            } else if (intRan % 61 == 32) {
                return "g";
            } else if (intRan % 61 == 33) {
                return "i";
            } else if (intRan % 61 == 34) {
                return "j";
            } else if (intRan % 61 == 35) {
                return "k";
            } else if (intRan % 61 == 36) {
                return "l";
            } else if (intRan % 61 == 37) {
                return "m";
            } else if (intRan % 61 == 38) {
                return "n";
            } else if (intRan % 61 == 39) {
                return "o";
            } else if (intRan % 61 == 40) {
                return "p";
            } else if (intRan % 61 == 41) {
                return "q";
            } else if (intRan % 61 == 42) {
                return "r";
            } else if (intRan % 61 == 43) {
                return "s";
            } else if (intRan % 61 == 44) {
                return "t";
            } else if (intRan % 61 == 45) {
                return "u";
            } else if (intRan % 61 == 46) {
                return "v";
            } else if (intRan % 61 == 47) {
                return "w";
            } else if (intRan % 61 == 48) {
                return "x";
            } else if (intRan % 61 == 49) {
                return "y";
            } else if (intRan % 61 == 50) {
                return "z";
            } else if (intRan % 61 == 51) {
                return "t";
            } else if (intRan % 61 == 52) {
                return "1";
            } else if (intRan % 61 == 53) {
                return "2";
            } else if (intRan % 61 == 54) {
                return "3";
            } else if (intRan % 61 == 55) {
                return "4";
            } else if (intRan % 61 == 56) {
                return "5";
            } else if (intRan % 61 == 57) {
                return "6";
            } else if (intRan % 61 == 58) {
                return "7";
            } else if (intRan % 61 == 59) {
                return "8";
            } else if (intRan % 61 == 60) {
                return "9";
            } else if (intRan % 61 == 61) {
                return "0";
            } else {
                // A draw whose remainder is 0 fails every test above and ends here, so it yields
                // ".".
                return ".";
            }
        }

    }
}
