// Example host: does Revit's part for the add-in and no more. It reads a model file (its format is described at the top
// of room.model), builds the Revit stand-in's document, selects the walls, runs the external command
// REX.ATimberFraming.DirectRevitAccess, prints the result and every stud, and writes the model back to the file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("REX.ATimberFraming.Tests")]

namespace RevitHost
{
    /// <summary>
    ///     RevitHost model-file [run|cancel|clear]: the optional button is pressed for the user (headless runs).
    /// </summary>
    internal static class Program
    {
        #region Fields

        /// <summary>
        ///     Millimetres per foot: the file is in mm, the document in feet.
        /// </summary>
        private const double Mm = 304.8;
        private const int Doors = -2000023;
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        /// <summary>
        ///     Parameters the element lines already carry.
        /// </summary>
        private static readonly HashSet<string> Covered = new HashSet<string>
            { "Base Offset", "Top Offset", "Unconnected Height", "Width", "Height", "Material for Model Behavior", "Reference Level" };

        /// <summary>
        ///     Element kinds in the order the file writes them: each after the kinds its line names.
        /// </summary>
        private static readonly Type[] Kinds = { typeof(Level), typeof(Material), typeof(WallType), typeof(Wall), typeof(Family), typeof(FamilySymbol), typeof(FamilyInstance) };

        #endregion

        [STAThread]
        internal static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: RevitHost model-file [run|cancel|clear]");
                return 2;
            }
            Document doc = Load(args[0]);
            var uidoc = new UIDocument(doc);
            foreach (Wall wall in doc.Elements.OfType<Wall>().ToList())
                uidoc.Selection.Elements.Insert(wall);
            if (args.Length > 1)
                Press(args[1]);

            string message = "";
            Result result = new REX.ATimberFraming.DirectRevitAccess().Execute(new ExternalCommandData(new UIApplication(doc)), ref message, new ElementSet());
            Console.WriteLine("Result: " + result + (string.IsNullOrEmpty(message) ? "" : " (" + message + ")"));
            if (result == Result.Succeeded)
                Save(doc, args[0]);
            else
                doc = Load(args[0]); // Revit rolls back what a command that did not succeed changed
            PrintStuds(doc);
            return result == Result.Succeeded ? 0 : 1;
        }

        #region Model file

        /// <summary>
        ///     Builds the document from the model file; every element keeps the id the file gives it.
        /// </summary>
        internal static Document Load(string path)
        {
            var doc = new Document();
            var create = new Autodesk.Revit.ApplicationServices.Application().Create;
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line[0] == '#')
                    continue;
                string[] f = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                int I(int i) => int.Parse(f[i], Inv);
                double N(int i) => double.Parse(f[i], Inv) / Mm;
                XYZ P(int i) => new XYZ(N(i), N(i + 1), N(i + 2));
                Element E(int i) => doc.get_Element(new ElementId(I(i)));
                string Rest(int n) => Regex.Match(line, @"^(\S+\s+){" + n + @"}(.*)$").Groups[2].Value;
                switch (f[0])
                {
                    case "level": doc.AddElement(new Level(Rest(3), N(2)), I(1)); break;
                    case "wood": doc.AddElement(new MaterialWood(Rest(2)), I(1)); break;
                    case "material": doc.AddElement(new Material(Rest(2)), I(1)); break;
                    case "walltype":
                        var layers = f[3] == "-" ? null : new CompoundStructure(f[3].Split(',').Select(l => l.Split(':')).Select(l =>
                            new CompoundStructureLayer(double.Parse(l[1], Inv) / Mm, (MaterialFunctionAssignment)Enum.Parse(typeof(MaterialFunctionAssignment), l[0]), new ElementId(int.Parse(l[2], Inv)))));
                        doc.AddElement(new WallType(Rest(4), (WallKind)Enum.Parse(typeof(WallKind), f[2]), layers), I(1));
                        break;
                    case "wall":
                        var level = (Level)E(3);
                        doc.AddElement(new Wall((WallType)E(2), level, new XYZ(N(4), N(5), level.Elevation), new XYZ(N(6), N(7), level.Elevation), N(8), N(9), N(10)), I(1));
                        break;
                    case "join": ((Wall)E(1)).JoinAtEnd(I(2), (Wall)E(3)); break;
                    case "family": doc.AddElement(new Family(Rest(3), f[2] == "-" ? (int?)null : I(2)), I(1)); break;
                    case "symbol": doc.AddElement(new FamilySymbol((Family)E(2), Rest(4), new Category(I(3))), I(1)); break;
                    case "door":
                    case "window":
                        var host = (Wall)E(3);
                        Curve axis = ((LocationCurve)host.Location).Curve;
                        XYZ at = axis.get_EndPoint(0) + (axis.get_EndPoint(1) - axis.get_EndPoint(0)).Normalize() * N(4);
                        at += new XYZ(0, 0, host.get_Parameter(BuiltInParameter.WALL_BASE_OFFSET).AsDouble() + N(7));
                        doc.AddElement(new FamilyInstance((FamilySymbol)E(2), host, at, N(5), N(6)), I(1));
                        break;
                    case "stud":
                        FamilyInstance stud = doc.Create.NewFamilyInstance(P(4), (FamilySymbol)E(2), (Level)E(3), Autodesk.Revit.DB.Structure.StructuralType.Beam);
                        doc.Delete(stud); // back under its own id
                        doc.AddElement(stud, I(1));
                        ((LocationCurve)stud.Location).Curve = create.NewLineBound(P(4), P(7));
                        break;
                    case "param":
                        var storage = (StorageType)Enum.Parse(typeof(StorageType), f[2]);
                        int eq = Rest(3).IndexOf(" = ", StringComparison.Ordinal);
                        Parameter p = E(1).AddParameter(Rest(3).Substring(0, eq), storage);
                        string v = Rest(3).Substring(eq + 3);
                        _ = storage switch
                        {
                            StorageType.Double => p.Set(double.Parse(v, Inv)),
                            StorageType.Integer => p.Set(int.Parse(v, Inv)),
                            StorageType.ElementId => p.Set(new ElementId(int.Parse(v, Inv))),
                            _ => p.Set(v)
                        };
                        break;
                    default: throw new FormatException(path + ": unknown line: " + line);
                }
            }
            return doc;
        }

        /// <summary>
        ///     Writes the document back under the file's header comment: every element (by kind), its parameters, then the joins.
        /// </summary>
        private static void Save(Document doc, string path)
        {
            var lines = File.ReadLines(path).TakeWhile(l => l.Trim().Length == 0 || l.TrimStart()[0] == '#').ToList();
            var joins = new List<string>();
            foreach (Element e in doc.Elements.OrderBy(x => Array.FindIndex(Kinds, k => k.IsInstanceOfType(x))))
            {
                string line = Line(e);
                if (line == null)
                    continue;
                lines.Add(line);
                lines.AddRange(e.Parameters.Where(p => !Covered.Contains(p.Definition.Name) && Value(p) != null)
                    .Select(p => $"param {Id(e)} {p.StorageType} {p.Definition.Name} = {Value(p)}"));
                for (int end = 0; end < 2 && e is Wall; end++)
                    joins.AddRange(((LocationCurve)e.Location).get_ElementsAtJoin(end).Select(o => $"join {Id(e)} {end} {Id(o)}"));
            }
            File.WriteAllLines(path, lines.Concat(joins));
        }

        /// <summary>
        ///     The model file line of an element, or null for kinds the file does not hold.
        /// </summary>
        private static string Line(Element e)
        {
            switch (e)
            {
                case Level l: return $"level {Id(e)} {F(l.Elevation)} {l.Name}";
                case MaterialWood _: return $"wood {Id(e)} {e.Name}";
                case Material _: return $"material {Id(e)} {e.Name}";
                case WallType t:
                    var layers = t.GetCompoundStructure()?.GetLayers().Select(l => $"{l.Function}:{F(l.Width)}:{l.MaterialId.IntegerValue}");
                    return $"walltype {Id(e)} {t.Kind} {(layers == null ? "-" : string.Join(",", layers))} {t.Name}";
                case Wall w:
                    Curve c = ((LocationCurve)w.Location).Curve;
                    XYZ a = c.get_EndPoint(0), b = c.get_EndPoint(1);
                    return $"wall {Id(e)} {Id(w.WallType)} {Id(w.Level)} {F(a.X)} {F(a.Y)} {F(b.X)} {F(b.Y)} " +
                           $"{F(W(w, BuiltInParameter.WALL_USER_HEIGHT_PARAM))} {F(W(w, BuiltInParameter.WALL_BASE_OFFSET))} {F(W(w, BuiltInParameter.WALL_TOP_OFFSET))}";
                case Family fam: return $"family {Id(e)} {fam.get_Parameter(BuiltInParameter.FAMILY_STRUCT_MATERIAL_TYPE)?.AsInteger().ToString() ?? "-"} {fam.Name}";
                case FamilySymbol s: return $"symbol {Id(e)} {Id(s.Family)} {s.Category.Id.IntegerValue} {s.Name}";
                case FamilyInstance i when i.Host is Wall host:
                    Curve axis = ((LocationCurve)host.Location).Curve;
                    XYZ p = ((LocationPoint)i.Location).Point, s0 = axis.get_EndPoint(0);
                    double along = (p - s0).DotProduct((axis.get_EndPoint(1) - s0).Normalize()), sill = p.Z - s0.Z - W(host, BuiltInParameter.WALL_BASE_OFFSET);
                    return $"{(i.Category.Id.IntegerValue == Doors ? "door" : "window")} {Id(e)} {Id(i.Symbol)} {Id(host)} {F(along)} " +
                           $"{F(i.get_Parameter("Width").AsDouble())} {F(i.get_Parameter("Height").AsDouble())} {F(sill)}";
                case FamilyInstance i: return $"stud {Id(e)} {Id(i.Symbol)} {Id(i.Level)} {Points(i)}";
                default: return null;
            }
        }

        private static int Id(Element e) => e.Id.IntegerValue;
        private static double W(Wall w, BuiltInParameter p) => w.get_Parameter(p).AsDouble();
        private static string F(double feet) => (feet * Mm).ToString("0.###", Inv);

        private static string Points(FamilyInstance i)
        {
            Curve c = ((LocationCurve)i.Location).Curve;
            return string.Join(" ", new[] { c.get_EndPoint(0), c.get_EndPoint(1) }.SelectMany(p => new[] { F(p.X), F(p.Y), F(p.Z) }));
        }

        /// <summary>
        ///     A parameter's value as the file writes it (raw: feet, radians), or null while it holds its default.
        /// </summary>
        private static string Value(Parameter p) => p.StorageType switch
        {
            StorageType.Double => p.AsDouble() == 0.0 ? null : p.AsDouble().ToString("R", Inv),
            StorageType.Integer => p.AsInteger() == 0 ? null : p.AsInteger().ToString(Inv),
            StorageType.ElementId => (p.AsElementId()?.IntegerValue ?? -1) == -1 ? null : p.AsElementId().IntegerValue.ToString(Inv),
            _ => string.IsNullOrEmpty(p.AsString()) ? null : p.AsString()
        };

        #endregion

        /// <summary>
        ///     Prints every structural member of the document: type, end points (mm), material and host wall.
        /// </summary>
        private static void PrintStuds(Document doc)
        {
            var studs = doc.Elements.OfType<FamilyInstance>().Where(i => i.Host == null).ToList();
            Console.WriteLine(studs.Count + " studs");
            foreach (FamilyInstance s in studs)
            {
                Parameter material = s.Parameters.FirstOrDefault(p => p.Definition.ParameterType == ParameterType.Material);
                Parameter host = s.Parameters.FirstOrDefault(p => p.Definition.Name.IndexOf("Host", StringComparison.OrdinalIgnoreCase) >= 0);
                Element m = material == null ? null : doc.get_Element(material.AsElementId());
                Console.WriteLine($"  {Id(s)} {s.Symbol.Family.Name}:{s.Symbol.Name} {Points(s)} material {m?.Name ?? "-"} wall {(host == null ? "-" : Value(host))}");
            }
        }

        #region Headless user

        /// <summary>
        ///     Plays the user: once the extension's form is open, presses its button (run, cancel, clear); answers Yes to
        ///     questions and prints, then OKs, every message box; closes the form if it stays open after the press.
        /// </summary>
        private static void Press(string button)
        {
            Form pressed = null;
            int ticks = 0;
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                List<Form> forms = Application.OpenForms.Cast<Form>().ToList();
                Form box = forms.LastOrDefault(f => f.GetType().FullName.StartsWith("System.Windows.Forms.MessageBox"));
                if (box != null)
                {
                    // Mono's message box paints its text itself: it is only in a private field
                    object text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(box);
                    Console.WriteLine($"[{box.Text}] {text}");
                    if (!Click(box, "Yes"))
                        Click(box, "OK");
                }
                else if (pressed == null)
                    pressed = forms.FirstOrDefault(f => Click(f, button));
                else if (forms.Contains(pressed) && ++ticks > 5)
                    pressed.Close();
            };
            timer.Start();
        }

        /// <summary>
        ///     Clicks the first usable button under the control whose text (without '&amp;') is the name, or whose name ends with it;
        ///     after the timer's tick (a dialog the click opens must see the next ticks).
        /// </summary>
        private static bool Click(Control parent, string name)
        {
            Button b = Buttons(parent).FirstOrDefault(x => x.Visible && x.Enabled &&
                (x.Text.Replace("&", "").Trim().Equals(name, StringComparison.OrdinalIgnoreCase) || x.Name.EndsWith(name, StringComparison.OrdinalIgnoreCase)));
            if (b != null)
                b.BeginInvoke(new Action(b.PerformClick));
            return b != null;
        }

        private static IEnumerable<Button> Buttons(Control c) => c.Controls.Cast<Control>().SelectMany(x => x is Button b ? new[] { b } : Buttons(x));

        #endregion
    }
}
