/*
 * Builds a small Halo 2 style map in a temp file, loads it with H2Map.Halo2Map, and checks what a
 * tree view, a list box and Form1's list view show for it. WriteMap writes a header, a path table,
 * an index of four tag entries and their metas. Load reads that file, and FormWith fills a form's
 * tree from the same map. The tests select tree nodes and radio buttons, then compare the list
 * view's item texts, so each expected string traces back to a value written in WriteMap.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using LoadHalo2MapC;
using Xunit;

namespace Dependancys_LoneIDs_and_ReflexivesC.Tests {
    public class MapTests {
        const int IndexOffset = 0x800, PrimaryMagic = 0x10000, Magic = 0x40000000;
        static readonly string[] Classes = { "scnr", "bitm", "shad", "bitm" };
        static readonly string[] Paths = { "scenarios\\test", "bitmaps\\b1", "shaders\\s1", "bitmaps\\b2" };
        // Ids as real maps have them: the index in the low half, a salt in the high half.
        static int Id(int tag) => unchecked((int)0xE1740000) + (tag << 16) + tag;
        /// <summary>
        /// The first meta's file offset is 0x800 plus the 48-byte index header plus four 16-byte
        /// tag entries, which gives 0x870.
        /// </summary>
        const int Meta = IndexOffset + 48 + 16 * 4;

        // The map's name, index, tag table and paths, then each tag's meta, the last one ending the file.
        static string WriteMap() {
            var metas = new byte[4][];
            var m = new MemoryStream();
            var w = new BinaryWriter(m);
            w.Write(Class("bitm")); w.Write(Id(2));       // a reference
            w.Write(Class("shad")); w.Write(-1);          // a class with no tag
            w.Write(0); w.Write(Id(3));                   // a bare id
            // The count sits at meta offset 24 and the pointer holds Meta + 32 + Magic, so
            // RadioButton3 later shows Location Meta+24 and Translation Meta+32.
            w.Write(2); w.Write(Meta + 32 + Magic);       // a block of 2 at offset 32
            w.Write(new byte[16]);
            // Four 8-byte pairs and 16 zero bytes make the scenario meta 48 bytes long, so the
            // block at offset 32 lies inside it.
            metas[0] = m.ToArray();
            metas[1] = new byte[16];
            metas[2] = new byte[8];
            m = new MemoryStream(); w = new BinaryWriter(m);
            w.Write(Class("shad")); w.Write(Id(3));       // a reference in the last 8 bytes
            metas[3] = m.ToArray();

            string path = Path.GetTempFileName();
            using (var f = new BinaryWriter(File.Create(path), Encoding.ASCII)) {
                // Seeking past the end pads the file with zeros, so every field not written here
                // reads as zero.
                f.Seek(16, SeekOrigin.Begin); f.Write(IndexOffset); f.Write(48 + 16 * 4); f.Write(metas.Sum(a => a.Length));
                f.Seek(408, SeekOrigin.Begin); f.Write(Encoding.ASCII.GetBytes("testmap\0"));
                // The four null-terminated paths take 48 bytes from 0x300, which ends well before
                // the index at 0x800.
                f.Seek(708, SeekOrigin.Begin); f.Write(0x300);
                f.Seek(0x300, SeekOrigin.Begin);
                foreach (var p in Paths) f.Write(Encoding.ASCII.GetBytes(p + "\0"));
                f.Seek(IndexOffset, SeekOrigin.Begin);
                // The index header is 4+4+4+12+4+20 = 48 bytes, with the tag count 4 at its offset
                // 24.
                f.Write(PrimaryMagic); f.Write(0); f.Write(PrimaryMagic + 16); f.Write(new byte[12]); f.Write(4); f.Write(new byte[20]);
                int offset = Meta;
                for (int i = 0; i < 4; i++) {
                    // Tag i gets Id(i + 1), so Id(2) names bitmaps\b1 and Id(3) names shaders\s1;
                    // metas follow each other from Meta.
                    f.Write(Class(Classes[i])); f.Write(Id(i + 1)); f.Write(offset + Magic); f.Write(metas[i].Length);
                    offset += metas[i].Length;
                }
                foreach (var meta in metas) f.Write(meta);
            }
            return path;
        }

        // Class codes stand reversed on disk.
        static byte[] Class(string c) => Encoding.ASCII.GetBytes(c).Reverse().ToArray();

        static H2Map.Halo2Map Load() {
            var map = new H2Map.Halo2Map { MapLocation = WriteMap() };
            map.LoadH2Map();
            return map;
        }

        static Form1 FormWith(H2Map.Halo2Map map) {
            var form = new Form1();
            map.LoadIntoTreeView(form.TreeView1, form.ProgressBar1);
            // Setting the non-public HaloMap field gives the form the same map that filled its
            // tree.
            typeof(Form1).GetField("HaloMap", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(form, map);
            return form;
        }

        static string[] Listed(Form1 form) => form.ListView1.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();

        static TreeNode Tag(Form1 form, string cls, string path) =>
            form.TreeView1.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "[" + cls + "]").Nodes.Cast<TreeNode>().Single(n => n.Text == path);

        [Fact]
        public void OpenShowsTagsGroupedByClass() {
            var tree = new TreeView();
            Load().LoadIntoTreeView(tree, new ProgressBar());
            var root = tree.Nodes.Cast<TreeNode>().Single();
            Assert.Equal("Map(testmap)", root.Text);
            // Class nodes come out sorted by name even though the scenario tag comes first in the
            // table.
            Assert.Equal(new[] { "[bitm]", "[scnr]", "[shad]" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal(new[] { "bitmaps\\b1", "bitmaps\\b2" }, root.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
        }

        [Fact]
        public void SelectingATagListsItsReferencesAndOthersListNothing() {
            var form = FormWith(Load());
            form.TreeView1.SelectedNode = Tag(form, "scnr", "scenarios\\test");
            // The reference with id -1 is listed with Null in place of a path.
            Assert.Equal(new[] { "bitm  -  bitmaps\\b1", "shad  -  Null" }, Listed(form));

            // The last tag's meta ends the file, and its reference fills its last 8 bytes.
            form.TreeView1.SelectedNode = Tag(form, "bitm", "bitmaps\\b2");
            Assert.Equal(new[] { "shad  -  shaders\\s1" }, Listed(form));

            // Selecting a class node lists nothing.
            form.TreeView1.SelectedNode = form.TreeView1.Nodes[0].Nodes[0];
            Assert.Empty(Listed(form));
            // Selecting the root node lists nothing.
            form.TreeView1.SelectedNode = form.TreeView1.Nodes[0];
            Assert.Empty(Listed(form));
        }

        [Fact]
        public void RadioButtonsListLoneIdsAndReflexives() {
            var form = FormWith(Load());
            form.TreeView1.SelectedNode = Tag(form, "scnr", "scenarios\\test");
            form.RadioButton2.Checked = true;
            Assert.Equal(new[] { "shad  -  shaders\\s1" }, Listed(form));
            form.RadioButton3.Checked = true;
            // Translation is the stored pointer minus Magic, and Location is where the count was
            // written.
            Assert.Equal(new[] { $"Location: 0x{Meta + 24:X} Count: 2 Translation: 0x{Meta + 32:X}" }, Listed(form));
        }

        [Fact]
        public void LoadIntoListBoxListsOneClassOrAll() {
            var map = Load();
            var box = new ListBox();
            map.LoadIntoListBox(box, new ProgressBar(), "bitm");
            Assert.Equal(new[] { "bitmaps\\b1", "bitmaps\\b2" }, box.Items.Cast<string>());
            box.Items.Clear();
            // An empty class string lists every tag in table order, the same order as Paths.
            map.LoadIntoListBox(box, new ProgressBar(), "");
            Assert.Equal(Paths, box.Items.Cast<string>());
        }
    }
}
