/*
 * Covers small utilities: the error log written beside the assembly, a collection that sorts and
 * searches by property name, and that collection's add and remove events with a validator that can
 * be overridden.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Ralvotor;
using Xunit;

namespace Tests.Ralvotor.Data
{
    public class UtilityJobTests
    {
        /// <summary>
        /// Sort and Find look members up by name, so Name and Rank are properties.
        /// </summary>
        public class Row
        {
            public Row(string name, int rank) { Name = name; Rank = rank; }
            public string Name { get; set; }
            public int Rank { get; set; }
        }

        [Fact]
        public void ErrLgWriteLandsInDataLogsBesideTheAssembly()
        {
            // A Guid makes the text unique, so lines left by earlier runs cannot satisfy the
            // check.
            string text = "data-test " + Guid.NewGuid();
            ErrLg.Write(text, "RalvotorTests", "Application");
            ErrLg.Write(text);
            // The log sits at Data/Logs/ErrorLog.txt under the assembly's folder.
            string log = Path.Combine(Path.GetDirectoryName(typeof(ErrLg).Assembly.Location), "Data", "Logs", "ErrorLog.txt");
            Assert.Contains(text, File.ReadAllText(log));
        }

        [Fact]
        public void SortableCollectionSortsAndFindsByPropertyName()
        {
            SortableCollection<Row> rows = new SortableCollection<Row>();
            rows.Add(new Row("b", 2));
            rows.Add(new Row("c", 3));
            rows.Add(new Row("a", 2));
            rows.Sort("Name");
            Assert.Equal("abc", rows[0].Name + rows[1].Name + rows[2].Name);
            // Find returns the matching row, or null when no row has that value.
            Assert.Equal("c", rows.Find("Rank", 3).Name);
            Assert.Null(rows.Find("Rank", 9));
            Assert.Equal(2, rows.FindAll("Rank", 2).Count);

            List<Row> sorted = new List<Row>(rows);
            // The comparer sorts by Name descending, so "c" comes first.
            sorted.Sort(new SCComparer("Name", SortDirection.DESC).Compare);
            Assert.Equal("c", sorted[0].Name);
        }

        [Fact]
        public void SortableCollectionValidatorRefusesUnlessForced()
        {
            SortableCollection<Row> rows = new SortableCollection<Row>();
            List<string> seen = new List<string>();
            // Throwing from OnBeforeItemAdd refuses the add and leaves the collection unchanged.
            rows.OnBeforeItemAdd += delegate(object s, int i, object item) { if (((Row)item).Rank < 0) throw new ArgumentException(); };
            rows.OnItemAdded += delegate(object s, int i, object item) { seen.Add("+" + i); };
            rows.OnItemRemoved += delegate(object s, int i, object item) { seen.Add("-" + ((Row)item).Name); };

            Row bad = new Row("x", -1);
            Assert.Throws<ArgumentException>(() => rows.Add(bad));
            Assert.Equal(0, rows.Count);
            // Passing true forces the add past the validator.
            rows.Add(bad, true);
            rows.Add(new Row("y", 1));
            rows.Remove(bad);
            // Adds report their index, and the removal reports the item removed.
            Assert.Equal(new[] { "+0", "+1", "-x" }, seen);
            Assert.False(rows.Contains(bad));
        }
    }
}
