using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using ILOG.Diagrammer;
using ILOG.Diagrammer.Graphic;
using ILOG.Diagrammer.Windows.Forms;
using Xunit;

namespace ILOGDiagrammer.Tests
{
    // A diagram as the org chart holds it: a Group of shapes and a link shown in a DiagramView,
    // exported with ToBitmap and zoomed out, and saved to XML and read back.
    public class DiagramTests
    {
        private static Group Diagram()
        {
            Group graph = new Group();
            Rect a = new Rect(0, 0, 80, 40), b = new Rect(200, 150, 80, 40);
            a.Fill = new SolidFill(Color.Blue);
            b.Fill = new SolidFill(Color.Blue);
            graph.Objects.Add(a);
            graph.Objects.Add(b);
            graph.Objects.Add(new Link(a, b));
            return graph;
        }

        private static int ColoredPixels(Bitmap bitmap)
        {
            int count = 0;
            for (int x = 0; x < bitmap.Width; x++)
                for (int y = 0; y < bitmap.Height; y++)
                {
                    Color c = bitmap.GetPixel(x, y);
                    if (c.R < 200 || c.G < 200 || c.B < 200)
                        count++;
                }
            return count;
        }

        [Fact]
        public void DiagramSavedToXmlReadsBackWithTheSameObjectsAndBounds()
        {
            Group graph = Diagram();
            Group copy;
            using (MemoryStream stream = new MemoryStream())
            {
                graph.SaveAsXml(stream);
                stream.Position = 0;
                copy = GraphicObject.FromXmlStream(stream) as Group;
            }

            Assert.NotNull(copy);
            Assert.Equal(graph.Objects.Count, copy.Objects.Count);
            for (int i = 0; i < graph.Objects.Count; i++)
            {
                Assert.Equal(graph.Objects[i].GetType(), copy.Objects[i].GetType());
                Assert.Equal(graph.Objects[i].Bounds, copy.Objects[i].Bounds);
            }
            Link link = (Link)copy.Objects[2];
            Assert.Same(copy.Objects[0], link.Start);
            Assert.Same(copy.Objects[1], link.End);
        }

        [Fact]
        public void AFillWithItsOwnImageReadsBackFromBinary()
        {
            TextureFill fill = new TextureFill(new Bitmap(4, 3));
            BinaryFormatter formatter = new BinaryFormatter();
            using (MemoryStream stream = new MemoryStream())
            {
                formatter.Serialize(stream, fill);
                stream.Position = 0;
                TextureFill copy = (TextureFill)formatter.Deserialize(stream);
                Assert.Equal(new Size(4, 3), copy.Image.Size);
            }
        }

        [Fact]
        public void ViewRendersItsShapesAndZoomsOut()
        {
            using (DiagramView view = new DiagramView())
            {
                view.Size = new Size(400, 300);
                view.Content = Diagram();
                view.ShowAll();

                int shown;
                using (Bitmap whole = view.ToBitmap(200, 150, true, Color.White, false))
                    Assert.True(ColoredPixels(whole) > 0, "the exported diagram is blank");
                using (Bitmap visible = view.ToBitmap(400, 300, false, Color.White, true))
                    shown = ColoredPixels(visible);
                float scale = view.Transform.ScaleX;

                view.ZoomOut();

                Assert.True(view.Transform.ScaleX < scale);
                using (Bitmap zoomed = view.ToBitmap(400, 300, false, Color.White, true))
                    Assert.True(ColoredPixels(zoomed) < shown, "zooming out did not shrink the shapes");
            }
        }

        // The anchor runs from vertex 1 back to vertex 0, so position 0.25 sits at x = 75.
        [Fact]
        public void AnAnchorOnAPolylineRunBackwardsFollowsItsDrag()
        {
            Polyline line = new Polyline(new[] { new Point2D(0, 0), new Point2D(100, 0) });
            PolylineAnchor anchor = new PolylineAnchor(0.25f);
            line.Anchors.Add(anchor);
            anchor.StartVertex = 1;
            anchor.EndVertex = 0;

            anchor.Move(new Point2D(-5, 0));

            Point2D point, origin;
            anchor.GetPoint(Point2D.Empty, out point, out origin);
            Assert.Equal(70, point.X, 3);
        }

        // Two 40 wide columns in a 60 wide flow panel: the second column keeps its own width.
        [Fact]
        public void AStackPanelWrapsACentredChildIntoAColumnBesideTheFirst()
        {
            StackPanel panel = new StackPanel();
            panel.FlowLayout = true;
            Rect a = new Rect(0, 0, 40, 60), b = new Rect(0, 0, 40, 60);
            panel.Objects.Add(a);
            panel.Objects.Add(b);
            panel.SetHorizontalAlignment(b, HorizontalAlignment.Center);
            panel.Bounds = new Rectangle2D(0, 0, 60, 100);
            Group graph = new Group();
            graph.Objects.Add(panel);
            using (DiagramView view = new DiagramView())
            {
                view.Size = new Size(400, 300);
                view.Content = graph;
                // The panel lays its children out when it is painted.
                view.ToBitmap(400, 300, false, Color.White, true).Dispose();
            }

            Assert.True(b.Bounds.Left >= a.Bounds.Right - 0.5f, "the columns overlap: " + a.Bounds + " / " + b.Bounds);
        }

        [Fact]
        public void ObjectsSelectedInAListThatRepeatsOneAreAllAnnounced()
        {
            using (DiagramView view = new DiagramView())
            {
                view.Size = new Size(400, 300);
                Group graph = Diagram();
                view.Content = graph;
                GraphicObject a = graph.Objects[0], b = graph.Objects[1];
                List<GraphicObject> added = new List<GraphicObject>();
                view.Selection.SelectionChanged += delegate(object sender, SelectionChangedEventArgs e)
                {
                    if (e.Action == SelectionAction.Add)
                        added.AddRange(e.Objects);
                };

                view.Selection.AddSelectedObjects(new GraphicObject[] { a, b, a });

                // Listeners (the handles, the forms) are told of both objects, once each.
                Assert.Equal(new GraphicObject[] { a, b }, added);
            }
        }

        [Fact]
        public void ALinkLeavesAShapeAnchorAtItsCenterOffset()
        {
            Group graph = new Group();
            Rect a = new Rect(0, 0, 80, 40), b = new Rect(0, 200, 80, 40);
            ShapeAnchor corner = new ShapeAnchor();
            corner.CenterOffset = new Point2D(1, 1);
            ShapeAnchor center = new ShapeAnchor();
            a.Anchors.Add(corner);
            b.Anchors.Add(center);
            graph.Objects.Add(a);
            graph.Objects.Add(b);
            Link link = new Link(corner, center);
            graph.Objects.Add(link);

            // [1, 1] is the lower right corner of the shape.
            Point2D start = link.Points[0];
            Assert.Equal(80f, start.X, 1);
            Assert.Equal(40f, start.Y, 1);
        }

        // A child set on a row past the grid's rows is free of the cells and is painted unclipped.
        [Fact]
        public void AGridPanelClippingItsCellsPaintsAChildSetPastItsRows()
        {
            using (DiagramView view = new DiagramView())
            {
                view.Size = new Size(400, 300);
                GridPanel grid = new GridPanel(1, 2);
                grid.Rectangle = new Rectangle2D(0, 0, 200, 100);
                grid.ClipCells = true;
                Rect child = new Rect(10, 10, 40, 20);
                child.Fill = new SolidFill(Color.Blue);
                grid.Objects.Add(child);
                grid.SetColumn(child, 0);
                grid.SetRow(child, 2);
                Group graph = new Group();
                graph.Objects.Add(grid);
                view.Content = graph;

                using (Bitmap visible = view.ToBitmap(400, 300, false, Color.White, true))
                    Assert.True(ColoredPixels(visible) > 0, "the child is not painted");
            }
        }

        [Fact]
        public void ALinkAndATextOnAPathDisposedInAShownDiagramLeaveIt()
        {
            using (DiagramView view = new DiagramView())
            {
                view.Size = new Size(400, 300);
                Group graph = Diagram();
                PathData line = new PathData();
                line.AddLine(new Point2D(0, 200), new Point2D(300, 200));
                graph.Objects.Add(new TextOnPath(line, "text"));
                view.Content = graph;
                view.ShowAll();

                // The link, then the text: each leaves the group that shows it.
                graph.Objects[2].Dispose();
                graph.Objects[2].Dispose();

                Assert.Equal(2, graph.Objects.Count);
            }
        }

        [Fact]
        public void TextOnAPathAlignedRightEndsAtItsStartOffset()
        {
            PathData line = new PathData();
            line.AddLine(new Point2D(0, 200), new Point2D(300, 200));
            TextOnPath text = new TextOnPath(line, "text");
            text.StartOffset = 150;
            text.HorizontalAlignment = HorizontalTextAlignment.Right;

            Assert.InRange(text.Bounds.Right, 149f, 151f);
        }

        // A control of zero size lying above a shape takes neither its clicks nor a rubber band
        // drawn around it.
        [Fact]
        public void AnEmptyControlTakesNoClickAndNoRubberBand()
        {
            using (DiagramView view = new DiagramView())
            {
                view.Size = new Size(400, 300);
                Group graph = Diagram();
                ScrollViewer empty = new ScrollViewer();
                empty.Rectangle = new Rectangle2D(300, 250, 0, 0);
                graph.Objects.Add(empty);
                view.Content = graph;

                Assert.Same(graph.Objects[0], view.HitTest(new Point(40, 20)));
                using (Region band = new Region(new Rectangle(190, 140, 100, 60)))
                    Assert.DoesNotContain(empty, view.GetIntersectObjects(band));
            }
        }

        [Fact]
        public void AnEmptyDiagramShowsEmpty()
        {
            using (DiagramView view = new DiagramView())
            {
                view.Size = new Size(400, 300);
                view.Content = new Group();
                view.ShowAll();

                Assert.True(view.Transform.IsIdentity);
                using (Bitmap visible = view.ToBitmap(400, 300, false, Color.White, true))
                    Assert.Equal(0, ColoredPixels(visible));
            }
        }

        // The designer writes a dash pattern to code through its converter's instance descriptor.
        [Fact]
        public void ADashPatternWrittenToCodeRecreatesTheSameValues()
        {
            TypeConverter converter = TypeDescriptor.GetProperties(typeof(Stroke))["DashPattern"].Converter;
            float[] dashes = { 3f, 1.5f };

            InstanceDescriptor descriptor = (InstanceDescriptor)converter.ConvertTo(dashes, typeof(InstanceDescriptor));

            Assert.Equal(dashes, descriptor.Invoke());
        }

        // A view zoomed to twice the size, with no interactor: the view point (80, 40) is the
        // diagram point (40, 20).
        [Fact]
        public void ALinkEndReconnectedInAZoomedViewStartsAtTheDiagramPoint()
        {
            using (DiagramView view = new DiagramView())
            {
                Group graph = Diagram();
                view.Content = graph;
                view.Transform = new Transform(2, 0, 0, 2, 0, 0);
                view.Interactor = null;
                Point start = Point.Empty;
                view.FilterAnchors += delegate(object sender, FilterAnchorsEventArgs e) { start = e.Point; };

                CreateLinkInteractor.StartLinkConnection(view, (Link)graph.Objects[2], new CreateLinkInteractor(), new Point(80, 40), true);

                Assert.Equal(new Point(40, 20), start);
            }
        }

        // A scale saved to XML and read back on a machine whose decimal mark is a comma.
        [Fact]
        public void AScaleMaximumSavedToXmlReadsBackTheSameOnASpanishMachine()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("es-ES");
            try
            {
                Group graph = new Group();
                LinearScale scale = new LinearScale();
                scale.Maximum = 50.5f;
                graph.Objects.Add(scale);
                Group copy;
                using (MemoryStream stream = new MemoryStream())
                {
                    graph.SaveAsXml(stream);
                    stream.Position = 0;
                    copy = GraphicObject.FromXmlStream(stream) as Group;
                }

                Assert.Equal(50.5f, ((LinearScale)copy.Objects[0]).Maximum);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
