/*
 * Tests the hanzi–pinyin library. The two mapper implementations load the same code file and must
 * agree on every character and on every reverse lookup. Comment and blank lines in that file
 * format are skipped. The converter's matcher accepts full pinyin, initials and mixes of the two.
 * The test form lists the readings of the text typed into it.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TorsaRen.Hzpy;
using Xunit;

namespace Hzpy.Tests
{
    public class HzpyTests
    {
        /// <summary>
        /// The code file is looked up beside the test binaries, so it has to be copied to the
        /// output folder for every test here that loads it.
        /// </summary>
        static string ShippedFile => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, TestForm.CodeFileName);

        [Fact]
        public void BothMappersReadTheShippedFileAlike()
        {
            IHzPyMapper a = new HzPyMapperImpl(ShippedFile), b = new HzPyMapperImpl_Dictionary(ShippedFile);
            // Each data line starts with its character, so only l[0] is kept and the readings
            // after it are ignored.
            var chars = File.ReadAllLines(ShippedFile).Where(l => l.Length > 0 && !l.StartsWith("//")).Select(l => l[0]).ToList();
            Assert.True(chars.Count >= 6763);
            Assert.True("丰台石景山我们".All(hz => a.IsHz(hz) && b.IsHz(hz)));
            foreach (var hz in chars)
            {
                Assert.True(a.IsHz(hz) && b.IsHz(hz));
                Assert.Equal(a.GetPy(hz), b.GetPy(hz));
                // Each reading is fed back through GetHz, so the reverse index of both mappers is
                // compared as well as the forward one.
                foreach (var py in a.GetPy(hz)) Assert.Equal(a.GetHz(py), b.GetHz(py));
            }
            // The readings keep a fixed order: for '重', "zhong" comes before "chong".
            Assert.Equal(new[] { "zhong", "chong" }, a.GetPy('重').Take(2));
            Assert.Contains('绿', a.GetHz("lv"));
            // The uppercase "BEI" still finds 北.
            Assert.Contains('北', b.GetHz("BEI"));
            Assert.False(a.IsHz('x') || b.IsHz('x'));
            // Unknown input gives null rather than an empty collection, both for GetPy and for
            // GetHz.
            Assert.Null(a.GetPy('x'));
            Assert.Null(b.GetHz("qqq"));
        }

        [Fact]
        public void CommentAndBlankLinesAreSkipped()
        {
            var file = Path.GetTempFileName();
            // "//北 bei" has no space after the slashes and is still a comment. The whitespace-only
            // line is skipped, and so is every character on a comment line.
            File.WriteAllLines(file, new[] { "// 注释 zhu", "", "   ", "中 zhong", "//北 bei" });
            foreach (IHzPyMapper m in new IHzPyMapper[] { new HzPyMapperImpl(file), new HzPyMapperImpl_Dictionary(file) })
            {
                Assert.True(m.IsHz('中'));
                Assert.False(m.IsHz('/') || m.IsHz('北') || m.IsHz('注'));
                Assert.Null(m.GetHz("bei"));
            }
            File.Delete(file);
        }

        [Fact]
        public void IsKnowTheHzMatchesFullPinyinAndInitials()
        {
            // The converter does no lookups of its own here; it is built over a mapper.
            IHzPyConvert cv = new HzPyConvertImpl(new HzPyMapperImpl(ShippedFile));
            Assert.True(cv.IsKnowTheHz("北京市", "beijing"));
            Assert.True(cv.IsKnowTheHz("丰台区", "ftq"));
            Assert.True(cv.IsKnowTheHz("石景山区", "sjsq"));
            Assert.True(cv.IsKnowTheHz("北京市", "bj"));
            Assert.True(cv.IsKnowTheHz("北京市", "BJS"));
            // "jingshi" matches 京市, so a match need not start at the first character.
            Assert.True(cv.IsKnowTheHz("北京市", "jingshi"));
            Assert.True(cv.IsKnowTheHz("重庆", "cq"));
            // "zhj" shows that a two-letter initial such as zh counts as the initial of 浙.
            // "zjiang" on the next line mixes an initial with a full syllable.
            Assert.True(cv.IsKnowTheHz("浙江", "zhj"));
            Assert.True(cv.IsKnowTheHz("浙江", "zjiang"));
            Assert.False(cv.IsKnowTheHz("北京市", "bjx"));
            Assert.False(cv.IsKnowTheHz("北京市", "shanghai"));
            // "be" is neither an initial nor a full reading of 北, so it fails, while "bj" passes.
            // "bjx" fails because of its extra letter, and empty text never matches.
            Assert.False(cv.IsKnowTheHz("北京市", "be"));
            Assert.False(cv.IsKnowTheHz("", "b"));
        }

        [Fact]
        public void TestFormShowsReadingsOfTypedText()
        {
            using (var form = new TestForm())
            {
                form.Show();
                // Reads the form's private text boxes by field name through reflection, so
                // renaming HzTb or HzResultTb breaks this test.
                TextBox Box(string name) => (TextBox)typeof(TestForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                Box("HzTb").Text = "我们学校的课程表";
                // The result box is read right after Text is set, so the form must fill it
                // synchronously.
                var shown = Box("HzResultTb").Text;
                // Each character appears as "hz: readings", with several readings separated by
                // spaces, as in "校: xiao jiao".
                foreach (var line in new[] { "我: wo", "们: men", "学: xue", "校: xiao jiao", "的: de di", "课: ke", "程: cheng", "表: biao" })
                    Assert.Contains(line, shown);
                Assert.DoesNotContain("(未知)", shown);
            }
        }
    }
}
