using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using System.IO; // for path operations
using System.Linq;

namespace XmlBookReader
{   
	// Для роботи з XML-файлами, написаними за стандартом DocBook

	/// <summary>
	/// Клас розбору xml-файлу
	/// </summary>
    public class XmlBookParser // Файл, написаний за стандартом DocBook
    {
		/// <summary>Поле для тексту</summary>
		public string Body;
		/// <summary>Головний об'єкт зі списком підтем</summary>
		public XmlBookHeader MainHeader;
		/// <summary>Шлях до файлів, що вже були завантаженіни </summary>
		private string BasePath;
		/// <summary>Індекс поточної підтеми </summary>
		private int HeaderIndex;
		/// <summary>Список файлів</summary>
		public List<string> Files;
		/// <summary>Список ідентифікаторів файлів</summary>
		public List<int> FileIds;

        public XmlBookParser() // конструктор
        {
            Body = string.Empty;
			MainHeader = new XmlBookHeader(0, "Вибрати предмет", "");
			BasePath = string.Empty;
			Files = new List<string>();
			FileIds = new List<int>();
			HeaderIndex = 0;
        }

		/// <summary>
		/// Очистка об'єкта
		/// </summary>
		public void Clear()
		{
			// Body is not reset here; ParseSingleFile overwrites it afterwards.
			MainHeader = new XmlBookHeader(0, "Вибрати предмет", "top");
			Files.Clear();
			FileIds.Clear();
			HeaderIndex = 0;
		}

		/// <summary>
		/// Розбирає файл
		/// </summary>
		/// <param name="Story">Корінь файлу</param>
		/// <returns>Розібраний файл</returns>
        public string ParseXml(XmlNode Story) // метод обробки xml-файлу з заголовком
		{
			string text = string.Empty;
			try
			{
				// Turns the child nodes of Story into HTML, recursing into nested elements. Any
				// exception ends this call and returns only the text built before it.
				foreach ( XmlNode Data in Story )
				{
					if ( Data.Name == "pict" )
					{
						// The first attribute is appended to BasePath, so BasePath must already
						// end with a backslash.
						text += "<img src=\"" + BasePath + Data.Attributes[0].Value + "\" />";
						continue;
					}

					int level = 0;
					// Names such as "h2" become headers; "hr" fails TryParse and falls through.
					// HeaderIndex is not reset by AddFile, so "HeaderN" anchors stay distinct
					// across appended files.
					if ( Data.Name.StartsWith( "h" ) && int.TryParse( Data.Name.Substring( 1 ), out level ) )
					{
						HeaderIndex++;
						MainHeader.AddSubHeader( level, Data.InnerText, "Header" + HeaderIndex.ToString() );
						string element = Data.InnerXml;
						text += "<a name=\"Header" + HeaderIndex.ToString() + "\" /><h" + level.ToString() + ">" + XmlBookHeader.HeaderToLower( element ) + "</h" + level.ToString() + ">";
					}
					else
						if ( Data.Name == "table" )
						{
							// розбираємо таблицю
							XmlNode Tgroup = Data["tgroup"];

							// следует определить параметры таблицы, могут быть заданы атрибутом frame
							string param = "class=\"default\" width=\"60%\"";
							if ( Data.Attributes["frame"] != null && Data.Attributes["frame"].Value == "all" )
								param += " border cellpadding=\"2\" cellspacing=\"-1\"";

							// пробуем определить размеры колонок, с помощью атрибутов colspec
							List<string> Widths = new List<string>();
							Dictionary<string, int> Cols = new Dictionary<string, int>();
							int i = 0;
							// Only colspec children with a colname are numbered, from 1 in
							// document order. A repeated colname makes Dictionary.Add throw, which
							// drops the table and the rest of this level.
							foreach ( XmlNode col in Tgroup )
							{
								if ( col.Name == "colspec" )
								{
									if ( col.Attributes["colwidth"] != null )
										Widths.Add( col.Attributes["colwidth"].Value );
									// нужно также запомнить соотвествие имен колонок с их номерами
									if ( col.Attributes["colname"] != null )
										Cols.Add( col.Attributes["colname"].Value, ++i ); // запоминаем последовательность колонок и числа в них
								}
							}

							// теперь нужно пройтись по строкам, и сформировать таблицу
							string rows = string.Empty;
							// One counter per open rowspan, holding how many following rows it
							// still affects.
							List<int> morerows = new List<int>();
							foreach ( XmlNode row in Tgroup["tbody"] )
							{
								rows += "<tr>";

								// пробегаем по колонкам, строим ячейки
								int colcount = 0;
								int k = 0;
								// At each new row every counter is decremented and those reaching
								// 0 are dropped. For example, morerows="2" stores 2, is kept
								// through the next row and is removed on the row after.
								while ( k < morerows.Count )
								{
									morerows[k]--; // указывает сколько еще раз пропустить ячейку в этой колонке
									if ( morerows[k] > 0 )
									{
										k++; // проходим дальше
										colcount++;
									}
									else
									{
										morerows.RemoveAt( k ); // больше не нужно эту колонку пропускать
									}
								}

								foreach ( XmlNode col in row )
								{
									// колонки могут быть объединенными, следует проверить это
									string span = string.Empty;
									if ( col.Attributes["namest"] != null && col.Attributes["nameend"] != null && Cols.ContainsKey( col.Attributes["namest"].Value ) && Cols.ContainsKey( col.Attributes["nameend"].Value ) )
									{
										// The colspan comes from colname positions: namest at 2
										// and nameend at 4 give 4 - 2 + 1 = 3.
										int count = Cols[col.Attributes["nameend"].Value] -
											Cols[col.Attributes["namest"].Value] + 1;
										if ( count > 1 )
										{
											span = " colspan=\"" + count.ToString() + "\" ";
											colcount += count - 1;
										}
									}

									// выравнивание ячейки
									string align = string.Empty;
									string valign = string.Empty;
									if ( col.Attributes["align"] != null )
										align = "align=\"" + col.Attributes["align"].Value + "\"";
									if ( col.Attributes["valign"] != null )
										valign = "valign=\"" + col.Attributes["valign"].Value + "\"";

									// пробуем обработать объединение ячеек в нескольких строках
									if ( col.Attributes["morerows"] != null )
									{
										// morerows="2" gives rowspan="3" and stores 2.
										int count = int.Parse( col.Attributes["morerows"].Value );
										count++;
										morerows.Add( count - 1 );
										span = span + " rowspan=\"" + count.ToString() + "\" ";
									}

									rows += "<td " + align + " " + valign + span + ">" + ParseXml( col ) + "</td>";
									colcount++;
								}
								rows += "</tr>";
							}

							text += "<table " + param + ">" + rows + "</table>";
						}
						else if ( Data.Name == "Table" )
						{
							string param = "class=\"default\" width=\"60%\" border cellpadding=\"2\" cellspacing=\"-1\"";
							string rows = string.Empty;

							bool firstColumn = true;
							// A missing or non-numeric aid attribute makes int.Parse throw, ending
							// this call.
							int tcols = int.Parse( Data.Attributes["aid:tcols"].Value );
							int pos = 0;

							foreach ( XmlNode col in Data )
							{
								if ( firstColumn == true )
								{
									rows += "<tr>";
									firstColumn = false;
								}

								string cwidth = col.Attributes["aid:ccolwidth"].Value;
								int cols = int.Parse( col.Attributes["aid:ccols"].Value );
								int rows1 = int.Parse( col.Attributes["aid:crows"].Value );

								rows += "<td colspan=\"" + cols.ToString() + "\" rowspan=\"" + rows1.ToString() + "\">" + ParseXml( col ) + "</td>";
								pos = pos + cols;

								// A row closes once the summed aid:ccols reaches aid:tcols. With
								// tcols 3 and cells of 1 and 2 columns, the row closes after the
								// second cell.
								if ( pos >= tcols )
								{
									pos = 0;
									firstColumn = true;
									rows += "</tr>";
								}
							}

							text += "<table " + param + ">" + rows + "</table>";
						}
						else
							if ( Data.Name == "wordbold" )
							{
								text = text + "<strong>" + ParseXml( Data ) + "</strong>";
							}
							else
								if ( Data.Name == "worditalic" )
								{
									text = text + "<em>" + ParseXml( Data ) + "</em>";
								}
								else
									if ( Data.Name == "superscript" )
									{
										text = text + "<sup>" + ParseXml( Data ) + "</sup>";
									}
									else
										if ( Data.Name == "subscript" )
										{
											text = text + "<sub>" + ParseXml( Data ) + "</sub>";
										}
										else
											if ( Data.NodeType == XmlNodeType.Text )
											{
												// OuterXml of a text node keeps &, < and > escaped
												// for the HTML output.
												text = text + Data.OuterXml;
											}
											else
											{
												// если элемент с возможными вложенными элементами
												// запускаем обработку рекурсивно
												text = text + ParseXml( Data );
											}
			}
			}
			catch ( Exception )
			{
			}
			return text;
		}

		/// <summary>
		/// Розбирає файл
		/// </summary>
		/// <param name="FileName">Назва файлу</param>
		public void ParseSingleFile( string FileName )
		{
			// спочатку очищуємо об'єкт
			Clear();

			// определяем рабочую директорию
			BasePath = Path.GetDirectoryName( Path.GetFullPath( FileName ) );
			// корректируем путь к директории
			if ( !BasePath.EndsWith( "\\" ) )
				BasePath += "\\";

			HeaderIndex = 0;

			XmlDocument doc = new XmlDocument();
			// With no resolver, external DTDs and entities are not fetched while loading.
			doc.XmlResolver = null;
			try
			{
				// очищуємо список файлів та додаємо перший файл
				Files.Clear();
				Files.Add( FileName );
				// The first file always gets id 1, so its anchor is "top1".
				FileIds.Add( 1 );
				doc.Load( FileName );

				// обрабатываем корневой элемент
				XmlNode Story = doc["Root"]["Story"];

				// If loading or the Root/Story lookup throws, Body keeps its previous value but
				// the file stays in Files.
				Body = "<a name=\"top" + FileIds[FileIds.Count - 1].ToString() + "\" />" + ParseXml( Story ).Replace( "𘚟", "<br />" );
			}
			catch ( Exception )
			{
			}
		}

		/// <summary>
		/// Додає файл
		/// </summary>
		/// <param name="FileName">Назва файлу</param>
		public void AddFile( string FileName )
		{
			// определяем рабочую директорию
			BasePath = Path.GetDirectoryName( Path.GetFullPath( FileName ) );
			// корректируем путь к директории
			if ( !BasePath.EndsWith( "\\" ) )
				BasePath += "\\";

			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			try
			{
				// добавляем файл
				Files.Add( FileName );
				// Ids continue from the last one, not from Files.Count, so they keep increasing
				// after deletions.
				if ( FileIds.Count > 0 )
					FileIds.Add( FileIds[FileIds.Count - 1] + 1 );
				else
					FileIds.Add( 1 );
				
				doc.Load( FileName );

				// обрабатываем корневой элемент
				XmlNode Story = doc["Root"]["Story"];
				Body += "<a name=\"top" + FileIds[FileIds.Count - 1].ToString() + "\" />" + ParseXml( Story ).Replace( "𘚟", "<br />" );
			}
			catch ( Exception )
			{
			}
		}

		/// <summary>
		/// id is a position in Files and FileIds, not a FileIds value.
		/// </summary>
		public void DeleteFile( int id )
		{
			if ( id < 0 || id >= Files.Count )
				return;
			Files.RemoveAt( id );
			FileIds.RemoveAt( id );

			RebuildBody();
		}

		public void RebuildBody()
		{
			// Every remaining file is re-read from disk and header numbering restarts, so
			// "HeaderN" anchors are reassigned.
			HeaderIndex = 0;
			Body = "";
			MainHeader = new XmlBookHeader( 0, "Вибрати предмет", "top" );
			for ( int i = 0; i < Files.Count; ++i )
			{
				// определяем рабочую директорию
				BasePath = Path.GetDirectoryName( Path.GetFullPath( Files[i] ) );
				// корректируем путь к директории
				if ( !BasePath.EndsWith( "\\" ) )
					BasePath += "\\";

				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				try
				{
					doc.Load( Files[i] );

					// обрабатываем корневой элемент
					XmlNode Story = doc["Root"]["Story"];

					Body += "<a name=\"top" + FileIds[i].ToString() + "\" />" + ParseXml( Story ).Replace( "𘚟", "<br />" );
				}
				catch ( Exception )
				{
				}
			}
		}
    }

	/// <summary>
	/// Клас теми
	/// </summary>
	public class XmlBookHeader
	{
		/// <summary>Список підтемм</summary>
		public List<XmlBookHeader> SubHeaders;
		/// <summary>Ієрархічний рівень</summary>
		public int HeaderLevel;
		/// <summary>Текст теми</summary>
		public string HeaderText;
		/// <summary>Ідентифікатор теми</summary>
		public string HeaderId;

		/// <summary>
		/// Конструктор
		/// </summary>
		public XmlBookHeader()
		{
			SubHeaders = new List<XmlBookHeader>();
			HeaderLevel = 1;
			HeaderText = string.Empty;
			HeaderId = string.Empty;
		}

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="Level">Ієрархічний рівень</param>
		/// <param name="Text">Текст теми</param>
		/// <param name="Id">Ідентифікатор теми</param>
		public XmlBookHeader( int Level, string Text, string Id )
		{
			SubHeaders = new List<XmlBookHeader>();
			HeaderLevel = Level;
			HeaderText = Text;
			HeaderId = Id;
		}

		/// <summary>
		/// Додає підтему
		/// </summary>
		/// <param name="Level">Ієрархічний рівень</param>
		/// <param name="Text">Текст теми</param>
		/// <param name="Id">Ідентифікатор теми</param>
		public void AddSubHeader( int Level, string Text, string Id )
		{
			// A header goes under the last child once it is at least two levels deeper than this
			// node. Under the root (level 0), h1 is a child, h2 goes under the last h1, and h3
			// under the last h2. With no children yet, it is added here directly.
			if ( Level < HeaderLevel + 2 || SubHeaders.Count == 0 )
			{
				SubHeaders.Add( new XmlBookHeader( Level, Text, Id ) );
				return;
			}
			SubHeaders[SubHeaders.Count - 1].AddSubHeader( Level, Text, Id );
		}


		public override string ToString()
		{
			string tab = string.Empty;
			// Indents by two spaces per level for the contents list.
			for ( int i = 0; i < HeaderLevel; ++i )
				tab += "  ";
			string hdr = HeaderText.Replace( "𘚟", "" );
			hdr = HeaderToLower( hdr );
			return tab + hdr;
		}

		private static string ReplaceMatch(Match m)
        {
			return m.Groups[1].Value.ToUpper();
        }

		public static string HeaderToLower1(string cap)
		{
			cap = cap.ToLower();
			// Expects a non-empty string; Substring(0, 1) throws on an empty one.
			return cap.Substring(0, 1).ToUpper() + (cap.Length > 1 ? cap.Substring(1) : "");
		}

		public static string HeaderToLower(string header)
        {
			// Shorter strings return unchanged, which also keeps Substring(0, 1) below from
			// failing on an empty string.
			if (header.Length < 2)
				return header;
			string[] words = header.Split(' ');
			// Keying by word removes duplicates. Each Replace runs over the whole header, not per
			// word.
			SortedList<string, string> final = new SortedList<string, string>(); // слово и его вариант в строчных буквах
			foreach (var word in words)
			{
				if (word == "СРСР" || word == "XVI")
					continue; // эти аббревиатуры оставляем как есть

				// Words with three or more capitals are lowercased. The Cyrillic range А-Я does
				// not include Є, І, Ї or Ґ.
				Regex rgx = new Regex("[А-Я]|[A-Z]");// слова, где больше двух заглавных букв, переводим в строчные
				switch (rgx.Matches(word).Count)
				{
					case 0:
						continue;
					case 1:
						continue;
					case 2:
						continue;
				}
				final[word] = word.ToLower();
			}

			

			var res = header;
            foreach (var kvp in final)
			{
				res = res.Replace(kvp.Key, kvp.Value);
			}

			//после точки и в начале строки - заглавная буква
			res = Regex.Replace(res, @"(?<=\.\s+)(\w)", ReplaceMatch);
			res = res.Substring(0, 1).ToUpper() + (res.Length > 1 ? res.Substring(1) : "");

			return res;
		}
    }
}
