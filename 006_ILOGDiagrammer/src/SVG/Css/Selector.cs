/*
 * Holds one parsed CSS selector: its element name, id, classes, pseudo-classes and attributes.
 * Pseudo-classes and attributes are collected in lists until Cleanup copies them into the public
 * arrays.
 */
using System;
using System.Collections;

namespace ILOG.Diagrammer.SVG.Css
{
	internal sealed class Selector
	{
	

		public const int DESCENDANT = 0;
		public const int CHILD = 1;
		public const int ADJACENT = 2;
		
		public bool _isID = false;
		/// <summary>
		/// Starts as the CSS universal selector "*".
		/// </summary>
		public string _root = "*";
		public string _id = null;
		public string[] _pseudo = null;
		public ArrayList _classes = new ArrayList(2);
		public Attribute[] _attributes = null;
		
		private ArrayList _pseudoV = new ArrayList(1);
		private ArrayList _attV = new ArrayList(1);

		/// <summary>
		/// Starts at 0, which is the DESCENDANT value.
		/// </summary>
		public int _transition = 0;
	
		public void AddClass(string CSSclass)
		{
			_classes.Add(CSSclass);
		}
	
		public void AddPseudo(string pseudo)
		{
			_pseudoV.Add(pseudo);
		}
	
		public void AddAttribute(Attribute att)
		{
			_attV.Add(att);
		}
		
		/// <summary>
		/// Call this once, after every AddPseudo and AddAttribute call. It sets both lists to null,
		/// so any later add would throw a NullReferenceException.
		/// </summary>
		public void Cleanup()
		{
			_pseudo = new String[_pseudoV.Count];
			_pseudoV.CopyTo(_pseudo);
			
			_attributes = new Attribute[_attV.Count];
			_attV.CopyTo(_attributes);
			
			_pseudoV = null;
			_attV = null;
		}
	}
}
