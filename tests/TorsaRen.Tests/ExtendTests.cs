/*
 * Tests the TorsaRen.Extend helpers. Extension methods build dictionaries, sorted collections and
 * sets from a keyed sample, and ordering is stable. Also covered: the custom set types, a counter,
 * string cutters that consume a ref string, code sequences, and saving a form's position and size
 * as a string.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using Xunit;

namespace TorsaRen.Tests
{
    public class ExtendTests
    {
        class Item
        {
            public Item(int key, string name) { Key = key; Name = name; }
            public int Key { get; }
            public string Name { get; }
        }

        /// <summary>
        /// Keys 3,1,3,2,1 with names a to e. Keys 3 (a, c) and 1 (b, e) repeat, which shows which
        /// duplicate wins, whether order is stable and whether building throws.
        /// </summary>
        static readonly Item[] Items = { new Item(3, "a"), new Item(1, "b"), new Item(3, "c"), new Item(2, "d"), new Item(1, "e") };

        /// <summary>
        /// Joins the names in enumeration order, so a single string shows the order.
        /// </summary>
        static string Names(IEnumerable<Item> items)
        {
            string s = "";
            foreach (var x in items) s += x.Name;
            return s;
        }

        /// <summary>
        /// The expected "1,2,3" strings rely on Combination putting the separator only between
        /// items.
        /// </summary>
        static string Join<T>(IEnumerable<T> items) => ExString.Combination(",", items);

        // SGLinq extras

        [Fact]
        public void TryToDictionary_RepeatedKey_LastItemWins()
        {
            // Later items overwrite earlier ones: key 3 ends as c and key 1 as e. A null source
            // gives null instead of throwing.
            var dict = Items.TryToDictionary(x => x.Key);
            Assert.Equal(3, dict.Count);
            Assert.Equal("c", dict[3].Name);
            Assert.Equal("e", dict[1].Name);
            Assert.Null(((Item[])null).TryToDictionary(x => x.Key));
        }

        [Fact]
        public void ToDictionary_RepeatedKey_Throws()
        {
            Assert.Throws<ArgumentException>(() => Items.ToDictionary(x => x.Key));
        }

        [Fact]
        public void ToSortedCollections_KeysInOrder()
        {
            // The Try variants keep one item per key and list their keys ascending, whereas
            // ToSortedList throws on the repeated keys.
            Assert.Equal("1,2,3", Join(Items.TryToSortedDictionary(x => x.Key).Keys));
            Assert.Equal("1,2,3", Join(Items.TryToSortedList(x => x.Key).Keys));
            Assert.Throws<ArgumentException>(() => Items.ToSortedList(x => x.Key));
        }

        [Fact]
        public void ToSets_DistinctKeys_SortedWhereSorted()
        {
            Assert.Equal(3, Items.ToHashSet<int, Item>(x => x.Key).Count);
            Assert.Equal("1,2,3", Join(Items.ToSortedSet<int, Item>(x => x.Key)));
            // In the filtered call below, dropping d and every key of 1 or less leaves a and c,
            // both key 3, so the set holds only 3.
            Assert.Equal("1,2,3", Join(Items.ToRBTreeSet<int, Item>(x => x.Key)));
            // the predicate filters before the key is taken
            Assert.Equal("3", Join(Items.ToRBTreeSet<int, Item>(x => x.Name != "d" && x.Key > 1, x => x.Key)));
        }

        [Fact]
        public void WhereFunc_IsLazyFilter()
        {
            var list = new List<Item>(Items);
            // The filter runs only when Names enumerates it, after f is added, so f appears in
            // "bef".
            var result = list.Where(x => x.Key == 1);
            list.Add(new Item(1, "f"));
            Assert.Equal("bef", Names(result));
        }

        [Fact]
        public void OrderBy_IsStable_BothDirections()
        {
            // Stable order: key 1 gives b,e, key 2 gives d and key 3 gives a,c, which makes
            // "bedac". Descending keeps ties in input order too, giving "acdbe", and a reversed
            // comparer gives the same.
            Assert.Equal("bedac", Names(Items.OrderBy(x => x.Key)));
            Assert.Equal("acdbe", Names(Items.OrderByDescending(x => x.Key)));
            Assert.Equal("acdbe", Names(Items.OrderBy(x => x.Key, Comparer<int>.Create((a, b) => b.CompareTo(a)))));
        }

        // .NET 2.0 style sets

        [Fact]
        public void ListDictionary_PairWithAnotherValue_IsNeitherContainedNorRemoved()
        {
            // Used through ICollection of pairs, so Contains and Remove compare the value as well
            // as the key.
            ICollection<KeyValuePair<string, int>> dict = new ListDictionary<string, int> { { "a", 1 } };
            Assert.False(dict.Contains(new KeyValuePair<string, int>("a", 2)));
            Assert.False(dict.Remove(new KeyValuePair<string, int>("a", 2)));
            Assert.True(dict.Remove(new KeyValuePair<string, int>("a", 1)));
            Assert.Empty(dict);
        }

        [Fact]
        public void Sets_AddContainsUnionElementEquals()
        {
            // The same script runs against all three ISet20 implementations.
            var sets = new ISet20<int>[] { new HashSet20<int>(), new SortedSet20<int>(), new RBTreeSet20<int>() };
            foreach (var set in sets)
            {
                set.Add(5);
                set.Add(5);
                set.Add(1);
                Assert.Equal(2, set.Count);
                Assert.True(set.Contains(5));
                Assert.False(set.Contains(2));
                set.UnionWith(new[] { 2, 5 });
                Assert.Equal(3, set.Count);
                // ElementEquals compares distinct members: {1,2,2,5} equals the set {1,2,5}, while
                // {1,2} lacks 5.
                Assert.True(set.ElementEquals(new[] { 1, 2, 2, 5 }));
                Assert.False(set.ElementEquals(new[] { 1, 2 }));
                // Intersecting {1,2,5} with {2,9} keeps only 2.
                set.IntersectWith(new[] { 2, 9 });
                Assert.True(set.ElementEquals(new[] { 2 }));
            }
            // Built from an unordered array, the sorted set still enumerates ascending.
            Assert.Equal("1,3,7", Join(new SortedSet20<int>(new[] { 7, 1, 3 })));
        }

        [Fact]
        public void BaseSet_StaticElementEquals_NullEqualsEmpty()
        {
            // The static ElementEquals treats null as an empty set and compares across
            // implementations whatever their order.
            Assert.True(BaseSet<int>.ElementEquals<int>(null, new HashSet20<int>()));
            Assert.False(BaseSet<int>.ElementEquals<int>(null, new HashSet20<int>(new[] { 1 })));
            Assert.True(BaseSet<int>.ElementEquals<int>(new RBTreeSet20<int>(new[] { 2, 1 }), new HashSet20<int>(new[] { 1, 2 })));
        }

        // ExCounter

        [Fact]
        public void ExCounter_AddDecMaxMin()
        {
            // Traced: a is 1+3=4 and b is 1-2=-1. Dec on the missing "z" and Add(null) do not
            // throw, a missing key reads 0, and Max is null once the counter is cleared.
            var c = new ExCounter<string>(true);
            c.Add("a");
            c.Add("a", 3);
            c.Add("b");
            c.Dec("b", 2);
            c.Dec("z");
            c.Add(null);
            Assert.Equal(4, c["a"]);
            Assert.Equal(-1, c["b"]);
            Assert.Equal(0, c["none"]);
            Assert.Equal("a", c.Max.Key);
            Assert.Equal(4, c.Max.Value);
            Assert.Equal(-1, c.Min.Value);
            c.Clear();
            Assert.Null(c.Max);
        }

        // ExString

        [Fact]
        public void SafeCut_CutsAtSeparator_LastPieceEndsLine()
        {
            // "1,,22" yields "1", then the empty piece between the commas, then "22". The last
            // piece sets line to null, and cutting a null line gives null.
            string line = "1,,22";
            Assert.Equal("1", ExString.SafeCut(ref line, ","));
            Assert.Equal("", ExString.SafeCut(ref line, ","));
            Assert.Equal("22", ExString.SafeCut(ref line, ","));
            Assert.Null(line);
            Assert.Null(ExString.SafeCut(ref line, ","));
        }

        [Fact]
        public void SafeCut_Left_ReadsSpaceSeparatedPinyin()
        {
            string line = " zhong  chong";
            var got = new List<string>();
            do
            {
                // 32 is the space character's code. The leading space and the double space produce
                // empty pieces, which are dropped, and the loop stops once line is null or empty.
                string py = ExString.SafeCut_Left(ref line, 32).SafeTrim();
                if (!string.IsNullOrEmpty(py)) got.Add(py);
            }
            while (!string.IsNullOrEmpty(line));
            Assert.Equal(new[] { "zhong", "chong" }, got);
        }

        [Fact]
        public void Cut_FixedLength_ShortAndNull()
        {
            string s = "abcdef";
            // Cut takes up to 4 characters. The second cut takes the 2 that remain and leaves "",
            // not null, while a null input gives null.
            Assert.Equal("abcd", ExString.Cut(ref s, 4));
            Assert.Equal("ef", ExString.Cut(ref s, 4));
            Assert.Equal("", s);
            s = null;
            Assert.Null(ExString.Cut(ref s, 4));
        }

        [Fact]
        public void TryCutNum_FirstAndEnds()
        {
            string s = "12:3";
            // From "12:3" the leading digits "12" come first and the trailing "3" second. Once no
            // digits remain, the cut gives null.
            Assert.Equal("12", ExString.TryCutNum_First(ref s));
            Assert.Equal("3", ExString.TryCutNum_Ends(ref s));
            Assert.Null(ExString.TryCutNum_Ends(ref s));
            // A null input falls back to the supplied default, 1.
            Assert.Equal(1, ExConvert.TryToInt32(null, 1));
        }

        [Fact]
        public void GetNextStringCode_KeepsWidth()
        {
            // With no current code the start code is returned. Otherwise the numeric suffix grows
            // by one at its width, "列999" widens to "列1000", and a code with no digits gets "1"
            // appended.
            Assert.Equal("列001", ExStringCode.GetNextStringCode(null, "列001"));
            Assert.Equal("列002", ExSequence.GetNextStringCode("列001", "列001"));
            Assert.Equal("列1000", ExStringCode.GetNextStringCode("列999", "列001"));
            Assert.Equal("ab1", ExStringCode.GetNextStringCode("ab", "列001"));
        }

        // ExDrawing through DefMemoryFormImpl

        [Fact]
        public void DefMemoryFormImpl_RemValueRoundTrip()
        {
            // A manual start position keeps the Location set below from being overridden when the
            // form is placed.
            using (var fm = new Form() { StartPosition = FormStartPosition.Manual })
            {
                var mem = new DefMemoryFormImpl(fm);
                fm.Location = new Point(40, 30);
                fm.Size = new Size(321, 234);
                // The location and size are packed into a 32-character string, and SetRemValue
                // restores both from it.
                string rem = mem.GetRemValue();
                Assert.Equal(32, rem.Length);
                fm.Location = new Point(0, 0);
                fm.Size = new Size(200, 100);
                mem.SetRemValue(rem);
                Assert.Equal(new Point(40, 30), fm.Location);
                Assert.Equal(new Size(321, 234), fm.Size);
            }
            // The point string round-trips negative coordinates, and an unparsable string gives
            // Point.Empty.
            Assert.Equal(new Point(-8, 12), ExDrawing.GetPointFromStr(ExDrawing.PointToStr(new Point(-8, 12))));
            Assert.Equal(Point.Empty, ExDrawing.GetPointFromStr("garbage"));
        }
    }
}
