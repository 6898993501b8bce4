/*
 * Reads a map file's header and tag table into a struct, then scans one tag's meta for references
 * to other tags and for pointers back into that meta. LoadH2Map must run first: it sets the
 * offsets, the magic and the 1-based tag array that the other methods read. The scan reopens the
 * file and fills three result arrays with counts, which LoadDepLoneIDAndReflexIntoListView shows
 * one at a time. The display methods take their controls as arguments and leave the progress bar
 * at zero.
 */
namespace LoadHalo2MapC {
    internal class H2Map {

        /// <summary>
        /// A value type: a copy gets its own fields, so loaded data persists only through the
        /// variable or field the methods are called on.
        /// </summary>
        public struct Halo2Map {
            public string MapLocation;
            public bool MapLoaded;
            /// <summary>
            /// Slot 0 is left at default values; tags fill slots 1 through objectCount.
            /// </summary>
            public H2Tag[] H2Tag;
            /// <summary>
            /// Subtracted from a raw meta pointer to give a file offset.
            /// </summary>
            public long mapMagic;
            /// <summary>
            /// Works out to objectIndexOffset minus the oftObjectTables value computed in
            /// LoadH2Map, so subtracting it from objectIndexOffset gives the file offset of the tag
            /// entries.
            /// </summary>
            public long mapSecondaryMagic;
            public string mapName;
            public long indexOffset;
            public long indexSize;
            public long metaSize;
            public long fileTableOffset;
            public long primaryMagicConstantMagic;
            public long objectIndexOffset;
            public long objectCount;

            /// <summary>
            /// During a scan each count is the next free slot; after the scan it equals the last
            /// filled slot, with results in slots 1 through count.
            /// </summary>
            public H2Dependancy[] H2Dependancy;
            public int H2DependancyCount;

            public H2LoneID[] H2LoneID;
            public int H2LoneIDCount;

            public H2Reflexive[] H2Reflexive;
            public int H2ReflexiveCount;

            public void LoadH2Map() {
                //Open Map read Index Offset + Size & Metasize
                using var oMapFile = new System.IO.BinaryReader(new System.IO.FileStream(this.MapLocation, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read));
                // Index offset, index size and meta size are three consecutive Int32 values at 16,
                // 20 and 24.
                oMapFile.BaseStream.Position = 16;
                indexOffset = oMapFile.ReadInt32();
                indexSize = oMapFile.ReadInt32();
                metaSize = oMapFile.ReadInt32();

                // Read File Table Offset
                oMapFile.BaseStream.Position = 708;
                fileTableOffset = oMapFile.ReadInt32();

                // Read Map Name
                oMapFile.BaseStream.Position = 408;
                // The reader's default decoding is UTF-8, so each ReadChar takes one byte for
                // ASCII text; reading stops at the zero terminator.
                this.mapName = "";
                char cChar;
                while ((cChar = oMapFile.ReadChar()) != '\0') {
                    this.mapName += cChar;
                }

                //Read Index Post Offset
                oMapFile.BaseStream.Position = indexOffset;
                // Reads from the index header at +0, +8 and +24; the position skips step over the
                // fields between.
                primaryMagicConstantMagic = oMapFile.ReadInt32();
                oMapFile.BaseStream.Position += 4;

                objectIndexOffset = oMapFile.ReadInt32();
                oMapFile.BaseStream.Position += 12;
                objectCount = oMapFile.ReadInt32();

                // Example: index at 0x1000, first value 0x500 and object index value 0x600 give
                // 0x1000 + 32 + 0x100 = 0x1120.
                long oftObjectTables = indexOffset + 32 + (objectIndexOffset - primaryMagicConstantMagic); //Offset to objects list.
                // One extra element so tags can use 1-based indices.
                this.H2Tag = new H2Tag[objectCount + 1];

                //Get Object Information
                oMapFile.BaseStream.Position = oftObjectTables;
                // Each entry is 16 bytes: four class chars, ID, raw meta offset and meta size.
                for (var i = 1; i <= objectCount; i++) { //Start from 1 to get Scnr Object :P
                    // The class chars are stored reversed and flipped back, so "abcd" in the file
                    // becomes "dcba".
                    this.H2Tag[i].TagClass = strReverse(new string(oMapFile.ReadChars(4)));
                    this.H2Tag[i].TagID = oMapFile.ReadInt32();
                    this.H2Tag[i].MetaOffset = oMapFile.ReadInt32();
                    this.H2Tag[i].MetaSize = oMapFile.ReadInt32();
                }

                //Calcualte Magic
                mapMagic = this.H2Tag[1].MetaOffset - (indexOffset + indexSize);
                mapSecondaryMagic = primaryMagicConstantMagic - indexOffset - 32;
                // After this loop MetaOffset is a file position; the reflexive pass subtracts the
                // same magic from pointers read inside meta.
                for (var i = 1; i <= objectCount; i++) {
                    this.H2Tag[i].MetaOffset = this.H2Tag[i].MetaOffset - mapMagic;
                }

                // Get Tag Paths
                oMapFile.BaseStream.Position = fileTableOffset;
                // Paths are zero-terminated strings in tag order. TagPath starts null, and
                // appending a char to null gives a one-char string; an empty path leaves it null.
                for (var i = 1; i <= objectCount; i++) {
                    while ((cChar = oMapFile.ReadChar()) != '\0') {
                        this.H2Tag[i].TagPath += cChar;
                    }
                }

                oMapFile.Close();
                this.MapLoaded = true;
            }

            private string strReverse(string Str2Reverse) {
                return Microsoft.VisualBasic.Strings.StrReverse(Str2Reverse);
            }

            /// <summary>
            /// Adds one root node, then one child per distinct class holding that class's paths;
            /// the hidden ListBox serves only as the set of classes already added. BuildClassNode
            /// scans all tags for each new class, so work grows as classes times tags. Leaf text is
            /// the tag path that FindTagIndexByPath later matches.
            /// </summary>
            public void LoadIntoTreeView(System.Windows.Forms.TreeView TreeView1, System.Windows.Forms.ProgressBar ProgressBar1) {
                TreeView1.Nodes.Clear();
                TreeView1.Nodes.Add("Map(" + this.mapName + ")");
                TreeView1.Sorted = true;
                ProgressBar1.Maximum = (int)(this.objectCount + 1);
                ProgressBar1.Minimum = 0;
                ProgressBar1.Value = 0;
                var lbTagClass = new System.Windows.Forms.ListBox();
                for (var i = 1; i <= this.objectCount; i++) {
                    if (!lbTagClass.Items.Contains(this.H2Tag[i].TagClass)) {
                        lbTagClass.Items.Add(this.H2Tag[i].TagClass);
                        TreeView1.Nodes[0].Nodes.Add(BuildClassNode(this.H2Tag[i].TagClass));
                        // Lets the window repaint between classes while the loop holds the UI
                        // thread.
                        System.Windows.Forms.Application.DoEvents();
                    }
                    ProgressBar1.Value += 1;
                }
                lbTagClass.Dispose();
                TreeView1.Nodes[0].Expand();
                ProgressBar1.Value = 0;
            }

            private System.Windows.Forms.TreeNode BuildClassNode(string TagClass) {
                var oTreeNode = new System.Windows.Forms.TreeNode();
                oTreeNode.Text = "[" + TagClass + "]";

                for (int i = 1; i <= this.objectCount; i++) {
                    if (this.H2Tag[i].TagClass == TagClass) {
                        oTreeNode.Nodes.Add(this.H2Tag[i].TagPath);
                    }
                }

                return oTreeNode;
            }

            /// <summary>
            /// An empty class lists every path, otherwise only paths of that class; items are
            /// appended without clearing the list first.
            /// </summary>
            public void LoadIntoListBox(System.Windows.Forms.ListBox Listbox1, System.Windows.Forms.ProgressBar ProgressBar1, string TagClass) {
                ProgressBar1.Maximum = (int)(this.objectCount + 1);
                ProgressBar1.Minimum = 0;
                ProgressBar1.Value = 0;
                if (TagClass != "") {
                    for (var i = 1; i <= this.objectCount; i++) {
                        if (this.H2Tag[i].TagClass != TagClass) {
                        } // Do Nothing
                        else {
                            Listbox1.Items.Add(this.H2Tag[i].TagPath);
                        }
                        ProgressBar1.Value += 1;
                    }
                }
                else {
                    for (var i = 1; i <= this.objectCount; i++) {
                        Listbox1.Items.Add(this.H2Tag[i].TagPath);
                        ProgressBar1.Value += 1;
                    }
                }
                ProgressBar1.Value = 0;
            }
            /// <summary>
            /// Linear search returning the first tag with an exact path match, or 0 when none
            /// matches; slot 0 has meta size 0, so a scan on it reads nothing.
            /// </summary>
            public int FindTagIndexByPath(string TagPath) {
                var ReturnValue = 0;
                for (var i = 1; i <= this.objectCount; i++) {
                    if (this.H2Tag[i].TagPath != TagPath) {
                    }// Do Nothing...
                    else {
                        ReturnValue = i;
                        break;
                    }
                }
                return ReturnValue;
            }

            /// <summary>
            /// Rebuilds all three result arrays from one tag's meta in two passes over the file,
            /// discarding the previous scan.
            /// </summary>
            public void ScanDependancysLoneIDsAndReflexives(int TagIndex, System.Windows.Forms.ProgressBar ProgressBar1) {
                long startoffset = this.H2Tag[TagIndex].MetaOffset;
                long metalength = this.H2Tag[TagIndex].MetaSize;

                // Each pass adds 4 per step, and (size + 4) * 2 leaves room for both passes.
                // Example: size 16 gives 3 steps in the first pass and 4 in the second, 28 in all,
                // under a maximum of 40.
                // Convert.ToInt32 throws if the size is beyond int range.
                ProgressBar1.Maximum = (System.Convert.ToInt32(metalength) + 4) * 2;
                ProgressBar1.Minimum = 0;
                ProgressBar1.Value = 0;

                // Fresh arrays on every call, each with a fixed 1,000,000 slots; slot 0 stays
                // unused because the counts start at 1.
                this.H2Dependancy = new H2Dependancy[1000000];
                this.H2LoneID = new H2LoneID[1000000];
                this.H2Reflexive = new H2Reflexive[1000000];

                this.H2DependancyCount = 1;
                this.H2LoneIDCount = 1;
                this.H2ReflexiveCount = 1;

                // One byte a char, so every window is 8 bytes whatever the bytes are.
                using var binfile = new System.IO.BinaryReader(new System.IO.FileStream(this.MapLocation, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read), System.Text.Encoding.ASCII);
                binfile.BaseStream.Position = startoffset;
                // Each step reads an 8-byte window at a 4-byte stride: four reversed class chars,
                // then an Int32 ID. The bound i <= size - 8 keeps the window inside the meta.
                for (int i = 0; i <= metalength - 8; i += 4) { // make sure it dosen't find anything on the end of meta data
                    binfile.BaseStream.Position = startoffset + i;
                    var tgclass = new string(binfile.ReadChars(4));
                    tgclass = strReverse(tgclass);
                    int tgid = binfile.ReadInt32();
                    // j starts at 0, so the default slot joins the search; its null class never
                    // equals the read class, and its null path is rejected by the check below. The
                    // first matching tag wins through break.
                    for (var j = 0; j <= this.objectCount; j++) {
                        if (tgid == this.H2Tag[j].TagID && tgclass == this.H2Tag[j].TagClass) {
                            this.H2Dependancy[this.H2DependancyCount].OffsetFound = binfile.BaseStream.Position - 8;
                            this.H2Dependancy[this.H2DependancyCount].TagClass = tgclass;
                            this.H2Dependancy[this.H2DependancyCount].TagID = tgid;
                            this.H2Dependancy[this.H2DependancyCount].TagPath = this.H2Tag[j].TagPath;
                            this.H2DependancyCount += 1;
                            break;
                        }
                        else if (tgid == -1 && tgclass == this.H2Tag[j].TagClass) {
                            this.H2Dependancy[this.H2DependancyCount].OffsetFound = binfile.BaseStream.Position - 8;
                            this.H2Dependancy[this.H2DependancyCount].TagClass = tgclass;
                            this.H2Dependancy[this.H2DependancyCount].TagID = -1;
                            this.H2Dependancy[this.H2DependancyCount].TagPath = "Null";
                            this.H2DependancyCount += 1;
                            break;
                        }
                        else if (tgid == this.H2Tag[j].TagID && tgclass != this.H2Tag[j].TagClass) {
                            if (this.H2Tag[j].TagPath != null) {
                                this.H2LoneID[this.H2LoneIDCount].OffsetFound = binfile.BaseStream.Position - 8;
                                this.H2LoneID[this.H2LoneIDCount].TagID = tgid;
                                this.H2LoneID[this.H2LoneIDCount].TagClass = this.H2Tag[j].TagClass;
                                this.H2LoneID[this.H2LoneIDCount].TagPath = this.H2Tag[j].TagPath;
                                this.H2LoneIDCount += 1;
                                break;
                            }
                        }
                    }
                    ProgressBar1.Value += 4;
                }
                binfile.BaseStream.Position = startoffset;
                // Every Int32 in the meta, less mapMagic, is tested as a pointer into this same
                // meta, ends included. Example: meta at 0x3000 of size 0x100 with magic 0x2000;
                // 0x3050 becomes 0x1050 and fails, while 0x5050 becomes 0x3050 and passes.
                for (var z = 0; z <= metalength - 4; z += 4) {
                    binfile.BaseStream.Position = startoffset + z;
                    long reflexive = binfile.ReadInt32() - this.mapMagic;
                    if (reflexive >= startoffset & reflexive <= startoffset + metalength) {
                        // The Int32 just before the pointer is taken as the chunk count, and
                        // Location records that count's offset.
                        binfile.BaseStream.Position = startoffset + z - 4;
                        int ChunkCount = binfile.ReadInt32();
                        this.H2Reflexive[this.H2ReflexiveCount].Location = startoffset + z - 4;
                        this.H2Reflexive[this.H2ReflexiveCount].ChunkCount = ChunkCount;
                        this.H2Reflexive[this.H2ReflexiveCount].Translation = reflexive;
                        this.H2ReflexiveCount += 1;
                    }
                    ProgressBar1.Value += 4;
                }
                // Turns each next-free index into the last filled index; a scan finding nothing
                // leaves a count of 0.
                this.H2DependancyCount -= 1;
                this.H2LoneIDCount -= 1;
                this.H2ReflexiveCount -= 1;
                binfile.Close();
                ProgressBar1.Value = 0;
            }

            /// <summary>
            /// Fills the list from the last scan: 1 dependencies, 2 lone IDs, 3 reflexives; other
            /// values leave it cleared. Before any scan the counts are 0, so nothing is added. Each
            /// item's Tag holds its index into the chosen array.
            /// </summary>
            public void LoadDepLoneIDAndReflexIntoListView(System.Windows.Forms.ListView ListView1, System.Windows.Forms.ProgressBar ProgressBar1, int ListType) {
                ListView1.Clear();
                ProgressBar1.Minimum = 0;
                ProgressBar1.Value = 0;
                if (ListType == 1) {
                    ProgressBar1.Maximum = this.H2DependancyCount + 1;
                    for (var i = 1; i <= this.H2DependancyCount; i++) {
                        var oListViewItem = new System.Windows.Forms.ListViewItem();
                        oListViewItem.Text = this.H2Dependancy[i].TagClass + "  -  " + this.H2Dependancy[i].TagPath;
                        oListViewItem.Tag = i;
                        ListView1.Items.Add(oListViewItem);
                        ProgressBar1.Value += 1;
                    }
                }
                if (ListType == 2) {
                    ProgressBar1.Maximum = this.H2LoneIDCount + 1;
                    for (var i = 1; i <= this.H2LoneIDCount; i++) {
                        var oListViewItem = new System.Windows.Forms.ListViewItem();
                        oListViewItem.Text = this.H2LoneID[i].TagClass + "  -  " + this.H2LoneID[i].TagPath;
                        oListViewItem.Tag = i;
                        ListView1.Items.Add(oListViewItem);
                        ProgressBar1.Value += 1;
                    }
                }
                if (ListType == 3) {
                    ProgressBar1.Maximum = this.H2ReflexiveCount + 1;
                    for (var i = 1; i <= this.H2ReflexiveCount; i++) {
                        var oListViewItem = new System.Windows.Forms.ListViewItem();
                        // Example: Location 0x302C, count 3 and translation 0x3050 show as
                        // "Location: 0x302C Count: 3 Translation: 0x3050".
                        oListViewItem.Text = "Location: 0x" + this.H2Reflexive[i].Location.ToString("X") + " Count: " + this.H2Reflexive[i].ChunkCount + " Translation: 0x" + this.H2Reflexive[i].Translation.ToString("X");
                        oListViewItem.Tag = i;
                        ListView1.Items.Add(oListViewItem);
                        ProgressBar1.Value += 1;
                    }
                }
                ProgressBar1.Value = 0;
            }
        }

        /// <summary>
        /// A tag reference found in meta: OffsetFound is the file offset of its 8-byte window, and
        /// TagID is -1 for an empty reference.
        /// </summary>
        public struct H2Dependancy {
            public long OffsetFound;
            public long TagID;
            public string TagClass;
            public string TagPath;
        }

        /// <summary>
        /// An ID found under a class other than its own; TagClass is the owning tag's class.
        /// </summary>
        public struct H2LoneID {
            public long OffsetFound;
            public long TagID;
            public string TagClass;
            public string TagPath;
        }

        /// <summary>
        /// Location is the file offset of the count word; Translation is the pointer after
        /// subtracting mapMagic.
        /// </summary>
        public struct H2Reflexive {
            public long Location;
            public int ChunkCount;
            public long Translation;
        }

        /// <summary>
        /// One tag-table entry; after LoadH2Map, MetaOffset is a file offset rather than the raw
        /// value stored.
        /// </summary>
        public struct H2Tag {
            public long TagID;
            public string TagClass;
            public long MetaOffset;
            public long MetaSize;
            public string TagPath;
        }
    }
}
