/*
 * Builds random strings of a requested length from letters and digits, drawing every character
 * from one shared cryptographic random number generator.
 */
using System;
using System.Security.Cryptography;

namespace JallaRa.StringUtils
{
	public class StringRandom
	{
		public StringRandom()
		{
		}
		/// <summary>
		/// One generator instance is created once and reused for every call.
		/// </summary>
		private static readonly RandomNumberGenerator _rng = RandomNumberGenerator.Create();
		public static string generateStringRandom(int length)
		{
			string result = "";
			
			// Each pass adds one character, so the result has exactly length characters, and a
			// zero or negative length gives an empty string.
			for (int i=1; i<length+1; i++)
				result+=generateRandLetter(i);
			return result;
		}
		private static string generateRandLetter(int i)
		{
			byte[] bytes = new byte[4];
			// Four random bytes are read as an unsigned 32-bit number and reduced modulo 62, so
			// rand is always between 0 and 61.
			_rng.GetBytes(bytes);
			int rand= (int)(BitConverter.ToUInt32(bytes, 0) % 62);
			// The checks below compare the already-reduced value, and each match returns a
			// one-character string.
			if (rand%62==0) return "A";
			if (rand%62==1) return "B";
			if (rand%62==2) return "C";
			if (rand%62==3) return "D";
			if (rand%62==4) return "E";
			if (rand%62==5) return "F";
			if (rand%62==6) return "G";
			if (rand%62==7) return "H";
			if (rand%62==8) return "I";
			if (rand%62==9) return "J";
			if (rand%62==10) return "K";
			if (rand%62==11) return "L";
			if (rand%62==12) return "M";
			if (rand%62==13) return "N";
			if (rand%62==14) return "O";
			if (rand%62==15) return "P";
			if (rand%62==16) return "Q";
			if (rand%62==17) return "R";
			if (rand%62==18) return "S";
			if (rand%62==19) return "T";
			if (rand%62==20) return "U";
			if (rand%62==21) return "V";
			if (rand%62==22) return "W";
			if (rand%62==23) return "X";
			if (rand%62==24) return "Y";
			if (rand%62==25) return "Z";
			if (rand%62==26) return "a";
			if (rand%62==27) return "b";
			if (rand%62==28) return "c";
			if (rand%62==29) return "d";
			if (rand%62==30) return "e";
			if (rand%62==31) return "f";
			if (rand%62==32) return "g";
			if (rand%62==33) return "i";
			if (rand%62==34) return "j";
			if (rand%62==35) return "k";
			if (rand%62==36) return "l";
			if (rand%62==37) return "m";
			if (rand%62==38) return "n";
			if (rand%62==39) return "o";
			if (rand%62==40) return "p";
			if (rand%62==41) return "q";
			if (rand%62==42) return "r";
			if (rand%62==43) return "s";
			if (rand%62==44) return "t";
			if (rand%62==45) return "u";
			if (rand%62==46) return "v";
			if (rand%62==47) return "w";
			if (rand%62==48) return "x";
			if (rand%62==49) return "y";
			if (rand%62==50) return "z";
			if (rand%62==51) return "t";
			if (rand%62==52) return "1";
			if (rand%62==53) return "2";
			if (rand%62==54) return "3";
			if (rand%62==55) return "4";
			if (rand%62==56) return "5";
			if (rand%62==57) return "6";
			if (rand%62==58) return "7";
			if (rand%62==59) return "8";
			if (rand%62==60) return "9";
			if (rand%62==61) return "0";
			return ".";
		}
	}
}
