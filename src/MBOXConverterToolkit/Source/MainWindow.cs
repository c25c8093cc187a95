/*
 * Cleans up the text in the form's body box when a button is clicked. The click handler copies the
 * box's text into a local string, passes it by reference to NormalizeEncodedBody, and writes the
 * result back. That method chooses one of two paths from marker strings it looks up in TextStore.
 * If either of two markers is present, it first decodes delimited Base64 chunks as UTF-8 and then
 * runs tables of string replacements. Otherwise it runs a fixed list of replacements, but only
 * when a third marker is present. Every exception is caught inside, so the text box receives
 * whatever text the method had reached.
 */
using System;

namespace PSTConverterWizard
{
    public partial class MainWindow : System.Windows.Forms.Form
    {
        public MainWindow()
        {
            // InitializeComponent creates the form's controls, including bodyTextBox, which must
            // exist before the click handler reads it.
            InitializeComponent();
        }

        /// <summary>
        /// Round-trips the body text through NormalizeEncodedBody. The box is rewritten even when
        /// no marker matched, in which case the text is unchanged.
        /// </summary>
        private void normalizeButton_Click(object sender, EventArgs e)
        {
            string content = bodyTextBox.Text;

            // The string is passed by ref because the method reassigns it many times. The caller
            // sees the last value, including a partly processed one if an exception cut the work
            // short.
            NormalizeEncodedBody(ref content);

            bodyTextBox.Text = content;
        }

        /// <summary>
        /// Rewrites content in place and never throws, because the outer catch swallows everything.
        /// That includes the NullReferenceException a null content raises at the first IndexOf,
        /// which leaves content as it was last assigned.
        /// </summary>
        private void NormalizeEncodedBody(ref string content)
        {
            try
            {
                string combined;
                int startIndex;
                int endIndex;
                string chunk;
                byte[] bytes;

                // The decode-and-table branch is chosen when the text of key 37005 or key 37026
                // occurs anywhere, matched ordinally and ignoring case.
                if (content.IndexOf(TextStore.Get(37005), 0, StringComparison.OrdinalIgnoreCase) >= 0 ||
                    content.IndexOf(TextStore.Get(37026), 0, StringComparison.OrdinalIgnoreCase) >= 0
                   )
                {
                    // This inner catch confines a failed decode to the Base64 stage, so the
                    // replacement check below still runs on the text as it stood when the
                    // exception hit.
                    try
                    {
                        if (content.IndexOf(TextStore.Get(37037), 0, StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            combined = "";

                            startIndex = 0;

                            // Each pass finds the first start marker, decodes the text between it
                            // and the next end marker, then drops everything before that end
                            // marker, so the following search moves forward through the body.
                            while (content.IndexOf(TextStore.Get(37037), 0, StringComparison.OrdinalIgnoreCase) != -1)
                            {
                                startIndex = content.IndexOf(TextStore.Get(37037), 0, StringComparison.OrdinalIgnoreCase);

                                // Unlike the start search, this uses the default
                                // culture-sensitive, case-sensitive comparison, and it begins at
                                // the start marker's own index.
                                endIndex = content.IndexOf(TextStore.Get(37058), startIndex);

                                // A start marker with no end marker after it stops the loop,
                                // leaving the remaining text as it is.
                                if (endIndex != -1)
                                {
                                    // The payload is taken to begin ten characters after the start
                                    // marker's index. Example: a marker at 4 and an end marker at
                                    // 30 give Substring(14, 16), the characters at positions 14
                                    // through 29.
                                    chunk = content.Substring(startIndex + 10, endIndex - (startIndex + 10));

                                    // Text that is not valid Base64 throws FormatException here
                                    // and jumps to the inner catch. Chunks already decoded are
                                    // then discarded, though content may already have been trimmed
                                    // by earlier passes.
                                    bytes = Convert.FromBase64String(chunk);

                                    // Each chunk's bytes are turned into text separately as UTF-8,
                                    // then appended to combined in the order the chunks appear.
                                    chunk = System.Text.Encoding.UTF8.GetString(bytes);

                                    if (combined == "")
                                    {
                                        combined = chunk;
                                    }
                                    else
                                    {
                                        combined += chunk;
                                    }

                                    // The cut keeps the end marker at position 0, and the next
                                    // loop test searches again from 0 for a start marker.
                                    content = content.Substring(endIndex);
                                }
                                else break;
                            }
                            // If no chunk yielded text, content keeps its current value. That is
                            // the original text when the first start marker had no end marker.
                            if (combined.Length > 0)
                            {
                                content = combined;
                            }
                        }
                    }
                    catch { }
                    // The replacement tables run only when the text of key 37063 is present, found
                    // with a culture-sensitive, case-sensitive search. This runs whether decoding
                    // happened, was skipped or failed.
                    if (content.IndexOf(TextStore.Get(37063), 0) >= 0)
                    {
                        // The removals here and before each of the next two tables delete one
                        // looked-up string everywhere before that table's pairs are applied.
                        content = content.Replace(TextStore.Get(37066), "");

                        // Keys are paired by offset: the text of key id is replaced with the text
                        // of key id + 13, and id steps by 16. From 37079 to 37255 that gives 12
                        // pairs. Replacements apply in order, so a later pair also acts on text
                        // produced by an earlier one.
                        for (int id = 37079; id <= 37255; id += 16)
                        {
                            content = content.Replace(TextStore.Get(id), TextStore.Get(id + 13));
                        }

                        content = content.Replace(TextStore.Get(37271), "");

                        // Same pairing as above. From 37284 to 37924 in steps of 16 gives 41
                        // pairs.
                        for (int id = 37284; id <= 37924; id += 16)
                        {
                            content = content.Replace(TextStore.Get(id), TextStore.Get(id + 13));
                        }

                        content = content.Replace(TextStore.Get(37940), "");

                        // Same pairing again. From 37953 to 40625 in steps of 16 gives 168 pairs,
                        // the largest table.
                        for (int id = 37953; id <= 40625; id += 16)
                        {
                            content = content.Replace(TextStore.Get(id), TextStore.Get(id + 13));
                        }

                        // These fixed replacements and removals run after all three tables, so
                        // they act on the tables' output.
                        content = content.Replace(TextStore.Get(40641), TextStore.Get(40660));

                        content = content.Replace(TextStore.Get(40663), "");

                        content = content.Replace(TextStore.Get(40682), "");

                        content = content.Replace(TextStore.Get(3836), TextStore.Get(22279));

                        // The marker that enabled this block is removed last, after every other
                        // replacement has run.
                        content = content.Replace(TextStore.Get(37063), "");
                    }
                }
                else
                {
                    // This branch acts only when the text of key 28116 occurs after the first
                    // character. A match at index 0 returns 0 and fails the > 0 test.
                    if (content.IndexOf(TextStore.Get(28116), 0) > 0)
                    {
                        // The pairs below are applied one at a time in listed order, and each
                        // Replace scans the whole string. Text produced by an earlier pair can
                        // therefore be matched again by a later one.
                        content = content.Replace(TextStore.Get(40685), TextStore.Get(40682));
                        // Many replacement values in this list are read from keys that are
                        // replacement entries of the first branch's tables, such as 37857 here and
                        // 38302 below. Changing those entries affects both branches.
                        content = content.Replace(TextStore.Get(40696), TextStore.Get(37857));
                        content = content.Replace(TextStore.Get(40707), TextStore.Get(37873));
                        content = content.Replace(TextStore.Get(40718), TextStore.Get(37889));
                        content = content.Replace(TextStore.Get(40729), TextStore.Get(37905));
                        content = content.Replace(TextStore.Get(40740), TextStore.Get(37921));
                        content = content.Replace(TextStore.Get(40751), TextStore.Get(37937));
                        content = content.Replace(TextStore.Get(40762), TextStore.Get(37966));
                        content = content.Replace(TextStore.Get(40773), TextStore.Get(37982));
                        content = content.Replace(TextStore.Get(40784), TextStore.Get(37998));
                        content = content.Replace(TextStore.Get(40795), TextStore.Get(38014));
                        content = content.Replace(TextStore.Get(40806), TextStore.Get(38030));
                        // A pair with an empty replacement, such as this one, deletes every
                        // occurrence of the looked-up text.
                        content = content.Replace(TextStore.Get(40817), "");
                        content = content.Replace(TextStore.Get(40828), TextStore.Get(38094));
                        content = content.Replace(TextStore.Get(40839), TextStore.Get(38110));
                        content = content.Replace(TextStore.Get(40850), TextStore.Get(38126));
                        content = content.Replace(TextStore.Get(40861), TextStore.Get(38142));
                        content = content.Replace(TextStore.Get(40872), TextStore.Get(38158));
                        content = content.Replace(TextStore.Get(40883), TextStore.Get(38174));
                        content = content.Replace(TextStore.Get(40894), "");
                        content = content.Replace(TextStore.Get(40905), TextStore.Get(38206));
                        content = content.Replace(TextStore.Get(40916), TextStore.Get(38222));
                        content = content.Replace(TextStore.Get(40927), TextStore.Get(37729));
                        content = content.Replace(TextStore.Get(40938), TextStore.Get(38238));
                        content = content.Replace(TextStore.Get(40949), TextStore.Get(38254));
                        content = content.Replace(TextStore.Get(40960), TextStore.Get(38270));
                        content = content.Replace(TextStore.Get(40971), TextStore.Get(38286));
                        content = content.Replace(TextStore.Get(40982), TextStore.Get(38302));
                        content = content.Replace(TextStore.Get(40993), TextStore.Get(38318));
                        content = content.Replace(TextStore.Get(41004), TextStore.Get(38334));
                        content = content.Replace(TextStore.Get(41015), TextStore.Get(40682));
                        content = content.Replace(TextStore.Get(41026), TextStore.Get(38366));
                        content = content.Replace(TextStore.Get(41037), TextStore.Get(38382));
                        content = content.Replace(TextStore.Get(41048), TextStore.Get(38398));
                        content = content.Replace(TextStore.Get(41059), TextStore.Get(38414));
                        content = content.Replace(TextStore.Get(41070), TextStore.Get(38430));
                        content = content.Replace(TextStore.Get(41081), TextStore.Get(38446));
                        content = content.Replace(TextStore.Get(41092), "");
                        content = content.Replace(TextStore.Get(41103), TextStore.Get(38478));
                        content = content.Replace(TextStore.Get(41114), TextStore.Get(38494));
                        content = content.Replace(TextStore.Get(41125), TextStore.Get(38510));
                        content = content.Replace(TextStore.Get(41136), TextStore.Get(38526));
                        content = content.Replace(TextStore.Get(41147), TextStore.Get(38542));
                        content = content.Replace(TextStore.Get(41158), TextStore.Get(38590));
                        content = content.Replace(TextStore.Get(41169), "");
                        content = content.Replace(TextStore.Get(41180), "");
                        content = content.Replace(TextStore.Get(41191), "");
                        content = content.Replace(TextStore.Get(41202), "");
                        content = content.Replace(TextStore.Get(41213), "");
                        content = content.Replace(TextStore.Get(41224), "");
                        content = content.Replace(TextStore.Get(41235), "");
                        content = content.Replace(TextStore.Get(41246), TextStore.Get(37236));
                        content = content.Replace(TextStore.Get(41257), "");
                        content = content.Replace(TextStore.Get(41268), "");
                        content = content.Replace(TextStore.Get(41279), TextStore.Get(11402));
                        content = content.Replace(TextStore.Get(41290), "");
                        content = content.Replace(TextStore.Get(41301), "");
                        content = content.Replace(TextStore.Get(41312), "");
                        content = content.Replace(TextStore.Get(41323), "");
                        content = content.Replace(TextStore.Get(41334), "");
                        content = content.Replace(TextStore.Get(41345), "");
                        content = content.Replace(TextStore.Get(41356), "");
                        content = content.Replace(TextStore.Get(41367), "");
                        content = content.Replace(TextStore.Get(41378), "");
                        content = content.Replace(TextStore.Get(41389), TextStore.Get(37489));
                        content = content.Replace(TextStore.Get(41400), "");
                        content = content.Replace(TextStore.Get(41411), "");
                        content = content.Replace(TextStore.Get(41422), "");
                        content = content.Replace(TextStore.Get(41433), TextStore.Get(41444));
                        content = content.Replace(TextStore.Get(41447), TextStore.Get(3877));
                        content = content.Replace(TextStore.Get(41458), TextStore.Get(41469));
                        content = content.Replace(TextStore.Get(41472), TextStore.Get(41483));
                        content = content.Replace(TextStore.Get(41486), TextStore.Get(3836));
                        content = content.Replace(TextStore.Get(41497), TextStore.Get(41508));
                        content = content.Replace(TextStore.Get(41513), TextStore.Get(41524));
                        content = content.Replace(TextStore.Get(41527), TextStore.Get(27904));
                        content = content.Replace(TextStore.Get(41538), TextStore.Get(41549));
                        content = content.Replace(TextStore.Get(41552), TextStore.Get(41563));
                        content = content.Replace(TextStore.Get(41566), TextStore.Get(41577));
                        // Key 28116, whose text gates this branch, is itself produced here from
                        // the text of key 41580.
                        content = content.Replace(TextStore.Get(41580), TextStore.Get(28116));
                        content = content.Replace(TextStore.Get(41591), TextStore.Get(30472));
                        content = content.Replace(TextStore.Get(41602), TextStore.Get(27910));
                        content = content.Replace(TextStore.Get(41613), TextStore.Get(28216));
                        // This pair writes the text of key 37063, the marker that gates the first
                        // branch's tables.
                        content = content.Replace(TextStore.Get(41624), TextStore.Get(37063));
                        content = content.Replace(TextStore.Get(41635), TextStore.Get(28063));
                        content = content.Replace(TextStore.Get(41646), TextStore.Get(41657));
                        content = content.Replace(TextStore.Get(41660), TextStore.Get(41671));
                        content = content.Replace(TextStore.Get(41674), TextStore.Get(41685));
                        content = content.Replace(TextStore.Get(41688), "");
                        content = content.Replace(TextStore.Get(41699), TextStore.Get(40622));
                        content = content.Replace(TextStore.Get(41710), TextStore.Get(38814));
                        content = content.Replace(TextStore.Get(41721), TextStore.Get(37601));
                        content = content.Replace(TextStore.Get(41732), TextStore.Get(38798));
                        content = content.Replace(TextStore.Get(41743), TextStore.Get(38830));
                        content = content.Replace(TextStore.Get(41754), TextStore.Get(38846));
                        content = content.Replace(TextStore.Get(41765), TextStore.Get(39022));
                        content = content.Replace(TextStore.Get(41776), TextStore.Get(39038));
                        content = content.Replace(TextStore.Get(41787), TextStore.Get(37793));
                        // The pair from key 40982 to key 38302 already ran earlier in this list. A
                        // second Replace changes only text that pairs in between have newly
                        // produced.
                        content = content.Replace(TextStore.Get(40982), TextStore.Get(38302));
                        content = content.Replace(TextStore.Get(41798), TextStore.Get(39742));
                        content = content.Replace(TextStore.Get(41809), TextStore.Get(39758));
                        content = content.Replace(TextStore.Get(41820), TextStore.Get(40014));
                        content = content.Replace(TextStore.Get(41831), TextStore.Get(40030));
                        content = content.Replace(TextStore.Get(41842), TextStore.Get(40142));
                        content = content.Replace(TextStore.Get(41853), TextStore.Get(40158));
                        content = content.Replace(TextStore.Get(41864), TextStore.Get(40206));
                        content = content.Replace(TextStore.Get(41875), TextStore.Get(40222));
                        content = content.Replace(TextStore.Get(41886), TextStore.Get(40366));
                        content = content.Replace(TextStore.Get(41897), TextStore.Get(40382));
                        content = content.Replace(TextStore.Get(41908), TextStore.Get(38046));
                        content = content.Replace(TextStore.Get(41919), TextStore.Get(40606));
                        // This repeats the earlier pair from key 41699 to key 40622. As with the
                        // repeat above, it affects only text made by the pairs in between.
                        content = content.Replace(TextStore.Get(41699), TextStore.Get(40622));
                    }
                }
            }
            catch { }
        }
    }
}
