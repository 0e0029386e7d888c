// Stand-in for the "Arabic Support" Unity plug-in (ArabicSupport.ArabicFixer), written for this project
// from what the game needs of it: Unity draws text left to right, one code point a glyph, without
// shaping, so Arabic text has to be turned into the glyphs to draw, in the order to draw them.
// Fix(text, showTashkeel, useHinduNumbers):
//  - joins the Arabic letters: each takes its contextual presentation form (isolated, final, initial,
//    medial; Unicode Arabic Presentation Forms-B U+FE70..U+FEFF, and Forms-A for the Persian letters),
//    lam followed by alef becomes the lam-alef ligature (U+FEF5..U+FEFC);
//  - drops the tashkeel (harakat U+064B..U+0652) unless showTashkeel (kept marks follow their letter);
//  - writes 0-9 as the Arabic-Indic digits U+0660..U+0669 when useHinduNumbers;
//  - orders each line for a left-to-right display: the line reads right to left, so it is reversed,
//    while embedded runs of Latin text and of numbers keep their own order (a simplified Unicode
//    bidirectional algorithm for a right-to-left paragraph; brackets in the Arabic runs are mirrored).
// Text without Arabic letters passes through unchanged.
using System.Collections.Generic;
using System.Text;

namespace ArabicSupport
{
	public partial class ArabicFixer
	{
		enum Joining { None, Dual, Right, Causing }

		enum Dir { L, R, EN, Neutral }

		struct Letter
		{
			public int forms;      // first presentation form (isolated); the others follow: final, initial, medial
			public Joining joining;

			public Letter(int forms, Joining joining)
			{
				this.forms = forms;
				this.joining = joining;
			}
		}

		class Unit
		{
			public char ch;
			public Joining joining;
			public bool isLigature;
			public Dir dir;
			public List<char> marks = new List<char>();
		}

		static readonly Dictionary<char, Letter> letters = new Dictionary<char, Letter>
		{
			{ '\u0621', new Letter(0xFE80, Joining.None) },   // hamza
			{ '\u0622', new Letter(0xFE81, Joining.Right) },  // alef with madda above
			{ '\u0623', new Letter(0xFE83, Joining.Right) },  // alef with hamza above
			{ '\u0624', new Letter(0xFE85, Joining.Right) },  // waw with hamza above
			{ '\u0625', new Letter(0xFE87, Joining.Right) },  // alef with hamza below
			{ '\u0626', new Letter(0xFE89, Joining.Dual) },   // yeh with hamza above
			{ '\u0627', new Letter(0xFE8D, Joining.Right) },  // alef
			{ '\u0628', new Letter(0xFE8F, Joining.Dual) },   // beh
			{ '\u0629', new Letter(0xFE93, Joining.Right) },  // teh marbuta
			{ '\u062A', new Letter(0xFE95, Joining.Dual) },   // teh
			{ '\u062B', new Letter(0xFE99, Joining.Dual) },   // theh
			{ '\u062C', new Letter(0xFE9D, Joining.Dual) },   // jeem
			{ '\u062D', new Letter(0xFEA1, Joining.Dual) },   // hah
			{ '\u062E', new Letter(0xFEA5, Joining.Dual) },   // khah
			{ '\u062F', new Letter(0xFEA9, Joining.Right) },  // dal
			{ '\u0630', new Letter(0xFEAB, Joining.Right) },  // thal
			{ '\u0631', new Letter(0xFEAD, Joining.Right) },  // reh
			{ '\u0632', new Letter(0xFEAF, Joining.Right) },  // zain
			{ '\u0633', new Letter(0xFEB1, Joining.Dual) },   // seen
			{ '\u0634', new Letter(0xFEB5, Joining.Dual) },   // sheen
			{ '\u0635', new Letter(0xFEB9, Joining.Dual) },   // sad
			{ '\u0636', new Letter(0xFEBD, Joining.Dual) },   // dad
			{ '\u0637', new Letter(0xFEC1, Joining.Dual) },   // tah
			{ '\u0638', new Letter(0xFEC5, Joining.Dual) },   // zah
			{ '\u0639', new Letter(0xFEC9, Joining.Dual) },   // ain
			{ '\u063A', new Letter(0xFECD, Joining.Dual) },   // ghain
			{ '\u0641', new Letter(0xFED1, Joining.Dual) },   // feh
			{ '\u0642', new Letter(0xFED5, Joining.Dual) },   // qaf
			{ '\u0643', new Letter(0xFED9, Joining.Dual) },   // kaf
			{ '\u0644', new Letter(0xFEDD, Joining.Dual) },   // lam
			{ '\u0645', new Letter(0xFEE1, Joining.Dual) },   // meem
			{ '\u0646', new Letter(0xFEE5, Joining.Dual) },   // noon
			{ '\u0647', new Letter(0xFEE9, Joining.Dual) },   // heh
			{ '\u0648', new Letter(0xFEED, Joining.Right) },  // waw
			{ '\u0649', new Letter(0xFEEF, Joining.Right) },  // alef maksura (word-final: isolated/final forms only)
			{ '\u064A', new Letter(0xFEF1, Joining.Dual) },   // yeh
			{ '\u067E', new Letter(0xFB56, Joining.Dual) },   // peh
			{ '\u0686', new Letter(0xFB7A, Joining.Dual) },   // tcheh
			{ '\u0698', new Letter(0xFB8A, Joining.Right) },  // jeh
			{ '\u06A9', new Letter(0xFB8E, Joining.Dual) },   // keheh
			{ '\u06AF', new Letter(0xFB92, Joining.Dual) },   // gaf
			{ '\u06CC', new Letter(0xFBFC, Joining.Dual) },   // farsi yeh
		};

		// Alef kinds after lam: the isolated form of the ligature (the final form follows it).
		static readonly Dictionary<char, int> lamAlef = new Dictionary<char, int>
		{
			{ '\u0622', 0xFEF5 },
			{ '\u0623', 0xFEF7 },
			{ '\u0625', 0xFEF9 },
			{ '\u0627', 0xFEFB },
		};

		const char Lam = '\u0644';
		const char Tatweel = '\u0640';
		const char ZeroWidthJoiner = '\u200D';
		const char ZeroWidthNonJoiner = '\u200C';

		public static string Fix(string str, bool showTashkeel, bool useHinduNumbers)
		{
			if (string.IsNullOrEmpty(str) || !HasArabic(str))
				return str;
			string[] lines = str.Split('\n');
			for (int i = 0; i < lines.Length; i++)
				lines[i] = FixLine(lines[i], showTashkeel, useHinduNumbers);
			return string.Join("\n", lines);
		}

		static bool HasArabic(string s)
		{
			foreach (char c in s)
				if (IsArabicLetter(c))
					return true;
			return false;
		}

		static bool IsArabicLetter(char c)
		{
			return letters.ContainsKey(c) || c == Tatweel || (c >= '\uFB50' && c <= '\uFDFF') || (c >= '\uFE70' && c <= '\uFEFC');
		}

		static bool IsTashkeel(char c) { return c >= '\u064B' && c <= '\u0652'; }

		// Combining marks that ride on the letter before them.
		static bool IsMark(char c) { return IsTashkeel(c) || (c >= '\u0653' && c <= '\u0655') || c == '\u0670'; }

		static string FixLine(string line, bool showTashkeel, bool useHinduNumbers)
		{
			if (line.Length == 0)
				return line;
			List<Unit> units = Split(line, showTashkeel, useHinduNumbers);
			Shape(units);
			Order(units);
			var sb = new StringBuilder(line.Length);
			foreach (Unit u in units)
			{
				if (u.ch != ZeroWidthJoiner && u.ch != ZeroWidthNonJoiner)
					sb.Append(u.ch);
				foreach (char m in u.marks)
					sb.Append(m);
			}
			return sb.ToString();
		}

		// The line as units: a character with the marks that follow it; lam + alef as one ligature unit.
		static List<Unit> Split(string line, bool showTashkeel, bool useHinduNumbers)
		{
			var units = new List<Unit>();
			foreach (char raw in line)
			{
				char c = raw;
				if (IsMark(c))
				{
					if (IsTashkeel(c) && !showTashkeel)
						continue;
					if (units.Count > 0 && units[units.Count - 1].dir != Dir.Neutral)
						units[units.Count - 1].marks.Add(c);
					else
					{
						var orphan = new Unit { ch = c, joining = Joining.None, dir = Dir.Neutral };
						units.Add(orphan);
					}
					continue;
				}
				if (useHinduNumbers && c >= '0' && c <= '9')
					c = (char)('\u0660' + (c - '0'));
				Unit prev = units.Count > 0 ? units[units.Count - 1] : null;
				int ligature;
				if (prev != null && prev.ch == Lam && !prev.isLigature && lamAlef.TryGetValue(c, out ligature))
				{
					prev.ch = (char)ligature;
					prev.isLigature = true;
					prev.joining = Joining.Right;
					continue;
				}
				var u = new Unit { ch = c, dir = Classify(c) };
				Letter letter;
				if (letters.TryGetValue(c, out letter))
					u.joining = letter.joining;
				else if (c == Tatweel || c == ZeroWidthJoiner)
					u.joining = Joining.Causing;
				else
					u.joining = Joining.None;
				units.Add(u);
			}
			return units;
		}

		static Dir Classify(char c)
		{
			if ((c >= '0' && c <= '9') || (c >= '\u0660' && c <= '\u0669') || (c >= '\u06F0' && c <= '\u06F9'))
				return Dir.EN;
			if (c == '\u060C' || c == '\u066A' || c == '\u066B' || c == '\u066C')
				return Dir.Neutral;
			if ((c >= '\u0590' && c <= '\u08FF') || (c >= '\uFB1D' && c <= '\uFDFF') || (c >= '\uFE70' && c <= '\uFEFC'))
				return Dir.R;
			if (char.IsLetter(c))
				return Dir.L;
			return Dir.Neutral;
		}

		static bool JoinsForward(Unit u) { return u.joining == Joining.Dual || u.joining == Joining.Causing; }

		static bool JoinsBackward(Unit u)
		{
			return u.joining == Joining.Dual || u.joining == Joining.Right || u.joining == Joining.Causing;
		}

		// Contextual forms, decided on the logical order.
		static void Shape(List<Unit> units)
		{
			var shaped = new char[units.Count];
			for (int i = 0; i < units.Count; i++)
			{
				Unit u = units[i];
				shaped[i] = u.ch;
				if (u.joining != Joining.Dual && u.joining != Joining.Right)
					continue;
				bool prev = i > 0 && JoinsForward(units[i - 1]);
				bool next = u.joining == Joining.Dual && i + 1 < units.Count && JoinsBackward(units[i + 1]);
				int isolated;
				if (u.isLigature)
					isolated = u.ch;
				else
					isolated = letters[u.ch].forms;
				int form;
				if (prev && next)
					form = 3;
				else if (prev)
					form = 1;
				else if (next)
					form = 2;
				else
					form = 0;
				shaped[i] = (char)(isolated + form);
			}
			for (int i = 0; i < units.Count; i++)
				units[i].ch = shaped[i];
		}

		static readonly string separators = ".,:/\u060C";
		static readonly string terminators = "#$%\u00B0\u066A\u20AC\u00A3\u00A2";

		// Visual order of a right-to-left line (levels 1 for right-to-left, 2 for Latin and numbers).
		static void Order(List<Unit> units)
		{
			int n = units.Count;
			var dir = new Dir[n];
			for (int i = 0; i < n; i++)
				dir[i] = units[i].dir;
			// A separator between two digits, and signs such as % next to digits, belong to the number.
			for (int i = 1; i + 1 < n; i++)
				if (dir[i] == Dir.Neutral && dir[i - 1] == Dir.EN && dir[i + 1] == Dir.EN
					&& (separators.IndexOf(units[i].ch) >= 0 || units[i].ch == '+' || units[i].ch == '-'))
					dir[i] = Dir.EN;
			for (int i = 0; i < n; i++)
			{
				if (dir[i] != Dir.Neutral || terminators.IndexOf(units[i].ch) < 0)
					continue;
				int j = i;
				while (j < n && dir[j] == Dir.Neutral && terminators.IndexOf(units[j].ch) >= 0)
					j++;
				bool nextToNumber = (i > 0 && dir[i - 1] == Dir.EN) || (j < n && dir[j] == Dir.EN);
				if (nextToNumber)
					for (int k = i; k < j; k++)
						dir[k] = Dir.EN;
				i = j - 1;
			}
			// Neutrals between two Latin runs are Latin; every other neutral reads right to left
			// (numbers count as right-to-left here, and the line's ends as well).
			var level = new int[n];
			for (int i = 0; i < n; i++)
			{
				if (dir[i] == Dir.R)
					level[i] = 1;
				else if (dir[i] == Dir.L || dir[i] == Dir.EN)
					level[i] = 2;
				else
				{
					int j = i;
					while (j < n && dir[j] == Dir.Neutral)
						j++;
					bool before = i > 0 && dir[i - 1] == Dir.L;
					bool after = j < n && dir[j] == Dir.L;
					int l = before && after ? 2 : 1;
					for (int k = i; k < j; k++)
						level[k] = l;
					i = j - 1;
				}
			}
			// Trailing spaces at the end of a line stay at the paragraph level.
			for (int i = n - 1; i >= 0 && char.IsWhiteSpace(units[i].ch); i--)
				level[i] = 1;
			for (int i = 0; i < n; i++)
				if (level[i] == 1)
					units[i].ch = Mirror(units[i].ch);
			// Reverse the runs at level 2, then the whole line.
			for (int i = 0; i < n; i++)
			{
				if (level[i] != 2)
					continue;
				int j = i;
				while (j < n && level[j] == 2)
					j++;
				units.Reverse(i, j - i);
				i = j - 1;
			}
			units.Reverse();
		}

		static char Mirror(char c)
		{
			switch (c)
			{
				case '(': return ')';
				case ')': return '(';
				case '[': return ']';
				case ']': return '[';
				case '{': return '}';
				case '}': return '{';
				case '<': return '>';
				case '>': return '<';
				case '\u00AB': return '\u00BB';
				case '\u00BB': return '\u00AB';
				default: return c;
			}
		}
	}
}
