/*
 * Resolves CSS property values for XML elements. ComputeStyle gathers, for one element, a rule
 * built from its presentation attributes, the matching author rules and its inline style
 * attribute, orders them by specificity with a stable sort, puts matching user rules ahead of
 * them, and caches the merged declarations in _style keyed by the element. GetCSSValue reads that
 * cache, climbing ParentNode for inherited or "inherit" values and falling back to the processor's
 * defaults, so an element has its own values only after ComputeStyle has run on it. Selector
 * matching goes right to left from the element through Match, the relation helpers and
 * MatchSimple.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections;
using System.Text.RegularExpressions;

namespace ILOG.Diagrammer.SVG.Css
{
	// Computes the CSS style of XML elements.
	sealed class CSSEngine
	{
		// Constructor.
		private CSSEngine(CSS2Processor processor)
		{
			_processor = processor;
		}

		// Create an CSS engine instance.
		public static CSSEngine CreateInstance(CSS2Processor processor)
		{
			// comparator instance could be shared among several rule set.
			return new CSSEngine(processor);		
		}

		/// <summary>
		/// Creates the shared comparer on first use; every engine instance uses the same static
		/// object.
		/// </summary>
		private static System.Collections.IComparer GetComparator()
		{
			if (_comparator == null)
			{
				_comparator = new CompareRule();
			}
			return _comparator;
		}

		// Sorts with the library's stable merge sort, so rules of equal specificity keep their order.
		private static void StableSort(ArrayList list, IComparer comparer)
		{
			object[] items = list.ToArray();
			new ComparerStableSort(comparer).Sort(items);
			list.SetRange(0, items);
		}

		/// <summary>
		/// Adapts an IComparer to the boolean Compare of the stable sort, answering true when the
		/// first rule is not more specific than the second.
		/// </summary>
		private sealed class ComparerStableSort : ILOG.Diagrammer.GraphLayout.Internal.ArrayStableSort
		{
			private readonly IComparer _comparer;
			internal ComparerStableSort(IComparer comparer) { _comparer = comparer; }
			protected internal override bool Compare(object o1, object o2) { return _comparer.Compare(o1, o2) <= 0; }
		}

		/// <summary>
		/// Builds and stores the declaration list for one element; repeated calls for the same
		/// element replace the earlier list.
		/// </summary>
		public void ComputeStyle(ArrayList authorrules, ArrayList userrules, XmlElement element)
		{
			string attribute = null;
			Rule rule = null;
			int i;
			Declaration decl;

			// Step 1. concatenate the attributes into an attribute rule.
			for (i = 0; i < _processor._attributes.Length; i++)
			{
				attribute = element.GetAttribute(_processor._attributes[i]);
				if (attribute.Length != 0)	// should be if 'not null' but get(String) is assumed to be non-memory-consuming
				{
					if (rule == null)
					{
						rule = new Rule();
					}
					decl = new Declaration();
					decl.PropertyName = _processor._attributes[i];
					decl.PropertyValue = attribute.Trim();
					rule.AddDeclaration(decl);
				}
			}
			// The attribute rule goes in first, so after the stable sort any author or inline rule
			// of equal specificity is placed after it.
			if (rule != null)
			{
				// the computed attribute rule selector is always null
				_tmpauthor.Add(rule);
			}

			// Step 2. author rules: concatenate all matching rules
			if (authorrules != null)
			{
				AddToList(authorrules, element, _tmpauthor);
			}
			// Step 3. inline style
			string inlinestyle = element.GetAttribute("style");
			if (inlinestyle.Length !=0)	// should be if 'not null' but get(String) is assumed to be non-memory-consuming
			{
				// An IOException from parsing drops only the inline rule; the rest of the style is
				// still computed.
				try
				{
					_tmpauthor.Add(GetInlineRule(inlinestyle));
				}
				catch (IOException)
				{
				}
			}
			// The comparator orders by ascending specificity, so later entries win when their
			// declarations are added below. The sort is stable, so rules of equal specificity keep
			// their document order.
			StableSort(_tmpauthor, GetComparator());  //  sort the rules by specificity

			//	3. user rules: 2 steps.
			// Step 1. userrules.  
			if (userrules != null)
			{
				// The user list is created only the first time user rules are passed, so _tmpuser
				// stays null while no caller supplies them.
				if (_tmpuser == null)
				{
					_tmpuser = new ArrayList();
				}
				AddToList(userrules, element, _tmpuser);
				StableSort(_tmpuser, GetComparator());	// sort by specificity, keeping document order
			}

			DeclarationArray list = new DeclarationArray();
			int size=0;
			IEnumerator iter=null;
			// Step 2. user rule
			if (_tmpuser!=null)
			{
				iter = _tmpuser.GetEnumerator();
				while (iter.MoveNext())
				{
					ArrayList decls = ((Rule)iter.Current).GetDeclarations();
					size = decls.Count;
					for (int j=0; j<size; ++j)
					{
						Declaration d = (Declaration)decls[j];
						list.AddPropertyDeclaration(d);
					}
				}
			}
			// Step 3. author rules
			iter = _tmpauthor.GetEnumerator();
			while (iter.MoveNext())
			{
				ArrayList decls = ((Rule)iter.Current).GetDeclarations();
				size = decls.Count;
				for (int j=0; j<size; ++j)
				{
					Declaration d = (Declaration)decls[j];
					list.AddPropertyDeclaration(d);
				}
			}
			// Both scratch lists belong to the instance and are reused, so they are emptied before
			// the next element is computed.
			_tmpauthor.Clear();
			if (_tmpuser != null)
			{
				_tmpuser.Clear();
			}
			_style[element]=list;
		}

		/// <summary>
		/// Returns the declared value, the parent's value when the property is inherited or set to
		/// "inherit", or else the processor default. A null element ends the upward walk, which
		/// happens past the document node, whose cache entry is absent.
		/// </summary>
		public CSSValue GetCSSValue(XmlNode element, string propertyName)
		{
			if (element == null)
			{
				return _processor.DefaultCSSValue(propertyName);
			}

			CSSValue val = null;
			// compound property
			DeclarationArray list = (DeclarationArray)(_style[element]);
			if (list != null)
			{
				val = list.GetPropertyCSSValue(propertyName);
			}
			if (val == null && _processor.IsInherited(propertyName) ||
				val != null && val.CssText.Equals("inherit"))
			{
				val = GetCSSValue(element.ParentNode, propertyName);
			}
			else if (val == null)
			{
				val = _processor.DefaultCSSValue(propertyName);
			}
			return val;
		}
		private void AddToList(IList ruleslist, XmlElement element, IList list)
		{
			IEnumerator enumerator = ruleslist.GetEnumerator();
			while(enumerator.MoveNext())
			{
				Rule rule = (Rule) enumerator.Current;
				if (Match(element, rule))
				{
					list.Add(rule);
				}
			}

		}
		private bool Match(XmlElement element, Rule rule)
		{
			return Match(element, rule.GetSelectors());
		}

		/// <summary>
		/// The last selector is the subject and must match the element itself. Each selector's
		/// _transition gives its relation to the selector on its left: 1 parent, 0 any ancestor, 2
		/// previous element sibling. Example: for "a b &gt; c", c is tested on the element, then b
		/// on its parent, then a on some ancestor of that parent.
		/// </summary>
		private bool Match(XmlElement element, ArrayList selectors)
		{
			int i = selectors.Count-1;
			XmlNode e = element;
			int transition = 0;

			if (!MatchSimple(element, (Selector)(selectors[i])))
			{
				return false;
			}

			while (i > 0)
			{
				transition = ((Selector)selectors[i])._transition;
				if (transition == 1)
				{
					e = MatchChild(e, (Selector)selectors[--i]);
				}
				else if (transition == 0)
				{
					e = MatchDescendant(e, (Selector)selectors[--i]);
				}
				else if (transition == 2)
				{
					e = MatchAdjacent(e, (Selector)selectors[--i]);
				}
				if (e == null)
				{
					return false;
				}
			}
			
			return true;
		}

		private XmlNode MatchChild(XmlNode element, Selector selector)
		{
			XmlNode parent = element.ParentNode;
			if (parent.NodeType == XmlNodeType.Element &&
				MatchSimple((XmlElement)parent, selector))
			{
				return parent;
			}
			return null;
		}

	
		/// <summary>
		/// Climbs the ancestors and returns the nearest one that matches; reaching a non-element
		/// parent such as the document gives null.
		/// </summary>
		private XmlNode MatchDescendant(XmlNode element, Selector selector)
		{
			XmlNode parent = element.ParentNode;
			if (parent == null || parent.NodeType != XmlNodeType.Element)
			{
				return null;
			}
			
			if (MatchSimple((XmlElement)parent, selector))
			{
				return parent;
			}
			return MatchDescendant(parent, selector);
		}

		/// <summary>
		/// Text, comment and other non-element siblings are skipped, so only the nearest preceding
		/// element is tested; if it does not match, the result is null.
		/// </summary>
		private XmlNode MatchAdjacent(XmlNode element, Selector selector)
		{
			XmlNode prev = element.PreviousSibling;
			if (prev == null)
			{
				return null;
			}

			if (prev.NodeType == XmlNodeType.Element)
			{
			    if (MatchSimple((XmlElement)prev, selector))
			    {
				    return prev;
			    }
			    return null;
			}
			return MatchAdjacent(prev, selector);
		}

		/// <summary>
		/// Tests one compound selector: id, element name or "*", every listed class, attribute
		/// conditions and the first-child pseudo-class. Any failed test returns false at once.
		/// </summary>
		private bool MatchSimple(XmlElement element, Selector simpleSelector)
		{
			if (simpleSelector._isID && 
				!simpleSelector._id.Equals(element.GetAttribute(ID)))
			{
				return false;
			}
			string name = element.Name;
			if (!simpleSelector._root.Equals(UNIVERSAL_SELECTOR) &&
				!simpleSelector._root.Equals(name))
			{
				return false;
			}
			string classes=null;
			string[] ss=null;
			int i,imax;
			if (simpleSelector._classes.Count != 0)
			{
				// The split class list is cached for the last element seen, so several selectors
				// tested on the same element split its class attribute once.
				if (_lastElement != element)
				{
					classes = element.GetAttribute("class").Trim();
					ss = SVGReader.Split(classes, new char[]{' '});
					_tmplist.Clear();
					imax = ss.Length;
					for (i = 0; i < imax; ++i)
					{
						_tmplist.Add(ss[i]);
					}
					_lastElement = element;
				}
				imax = simpleSelector._classes.Count;
				for (i = 0; i < imax; ++ i)
				{
					if (!_tmplist.Contains(simpleSelector._classes[i]))
					{
						return false;
					}
				}
			}
			string value = null;
			bool equalsTarget = false;
			if (simpleSelector._attributes != null)
			{
				for (int i1 = 0; i1 < simpleSelector._attributes.Length; i1++)
				{
					// GetAttribute yields an empty string for a missing attribute, so absent and
					// empty values behave alike below.
					value = element.GetAttribute(simpleSelector._attributes[i1]._root);
					equalsTarget = value.Equals(simpleSelector._attributes[i1]._target);
					switch (simpleSelector._attributes[i1]._match)
					{
						case 0:
							if (!equalsTarget)
							{
								return false;
							}
							break;
						// Word match: target "b" passes for "a b c", "b", "b c" and "a b", but not
						// for "ab".
						case 1:
							if (value.IndexOf(" " + simpleSelector._attributes[i1]._target + " ") == -1
								&& !(equalsTarget || 
								value.StartsWith(simpleSelector._attributes[i1]._target + " ")
								|| value.EndsWith(" " + simpleSelector._attributes[i1]._target)))
							{
								return false;
							}
							break;
						// Presence test, satisfied only by a non-empty value.
						case 2:
							if (value.Length == 0)
							{
								return false;
							}
							break;
						// Passes when the value equals the target or starts with the target
						// followed by "_", for example "en" against "en_US".
						case 3:
							if (!(value.StartsWith(simpleSelector._attributes[i1]._target + "_") || equalsTarget))
							{
								return false;
							}
							break;
					}
				}

			}

			if (simpleSelector._pseudo != null)
			{
				// Only "first-child" is tested; other pseudo names never reject a match.
				for (int i1=0; i1<simpleSelector._pseudo.Length; i1++)
				{
					if (simpleSelector._pseudo[i1].Equals("first-child"))
					{
						XmlNode parent = element.ParentNode;
						XmlNode child = parent.FirstChild;
						// Leading text and comment nodes are skipped, so the element counts as
						// first child when it is the first element under its parent.
						while(child != null && child.NodeType != XmlNodeType.Element)
						{
							child = child.NextSibling;
						}
						if (child == null || child != element)
						{
							return false;
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Parses the style attribute text as a single declaration block into a rule.
		/// </summary>
		private static Rule GetInlineRule(string style)
		{
			Parser parser = new Parser(new StringReader(style));
			return parser.parseDeclaration();
		}

		private static System.Collections.IComparer _comparator;
		// unique instance of the CSS parser
		private CSS2Processor _processor;
		// mapping XmlElement ==> DeclarationArray
		private Hashtable _style = new Hashtable(250);
		/// <summary>
		/// Scratch list of author, attribute and inline rules for the element being computed.
		/// </summary>
		private ArrayList _tmpauthor = new ArrayList();
		private ArrayList _tmpuser;	// created on demand
		/// <summary>
		/// Class names of _lastElement, refreshed only when MatchSimple sees a different element.
		/// </summary>
		private ArrayList _tmplist = new ArrayList();
		private XmlElement _lastElement;

		private const string UNIVERSAL_SELECTOR = "*";
		private const string ID = "id";

		private class CompareRule : IComparer
		{
			public CompareRule()
			{
			}
			/// <summary>
			/// Orders rules by ascending specificity: a negative result puts r1 before r2, so more
			/// specific rules come later.
			/// </summary>
			public int Compare(Object o1, Object o2)
			{
				Rule r1 = (Rule) o1;
				Rule r2 = (Rule) o2;
				return r1.GetSpecificity()
					- r2.GetSpecificity();
			}
			public bool equals(Object obj)
			{
				return obj == this;
			}
		}
	}
}
