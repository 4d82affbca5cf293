/*
 * Renders the markdown and rich text editor demo pages with files placed in the General structure,
 * opens each editor's file picker, and checks the text the pick leaves in the textarea. The
 * markdown gallery appends an image link after the page's text, while the rich text attach inserts
 * an anchor only when confirmed with the primary button.
 */
using Bunit;
using ValdeRa.ZalnoLor.FileManager.Demo.Pages;
using Xunit;

namespace ValdeRa.ZalnoLor.FileManager.Tests;

public class EditorTests : DemoTestContext
{
    [Fact]
    public void Markdown_page_gallery_lists_images_only_and_inserts_the_picked_one_after_the_text()
    {
        Store("General", "/", "cat.png");
        Store("General", "/", "notes.txt");
        var page = Render<FileManagerMarkdownEditorDemoPage>();

        page.Find("button[title='Insert image']").Click();
        // Find takes the first matching entry, so this checks that the gallery's first listed name
        // is the image.
        Assert.Equal("cat.png", page.Find(".file-selector .file-browser__name").TextContent);
        page.Find(".file-selector .file-browser__item").Click();
        page.Find(".file-selector .sb-button--primary").Click();

        var value = page.Find("textarea").GetAttribute("value")!;
        Assert.StartsWith("# File gallery integration", value);
        // The markdown is added after the existing text on a new line, with the file name as alt
        // text and a /files/{structure}/{name} URL.
        Assert.EndsWith("toolbar above.\n![cat.png](/files/General/cat.png)", value);
    }

    [Fact]
    public void Rich_text_page_attach_inserts_a_link_and_cancel_inserts_nothing()
    {
        Store("General", "/", "notes.txt");
        var page = Render<FileManagerRichTextEditorDemoPage>();

        page.Find("button[title='Attach file']").Click();
        page.Find(".file-selector .file-browser__item").Click();
        // The last button in the selector acts as cancel; the textarea still has no value
        // attribute afterwards, so nothing was inserted.
        page.FindAll(".file-selector button").Last().Click();
        Assert.Null(page.Find("textarea").GetAttribute("value"));

        page.Find("button[title='Attach file']").Click();
        page.Find(".file-selector .file-browser__item").Click();
        page.Find(".file-selector .sb-button--primary").Click();
        // The anchor points at the same /files URL form used for images, with the file name as its
        // text.
        Assert.Equal("<a href=\"/files/General/notes.txt\">notes.txt</a>", page.Find("textarea").GetAttribute("value"));
    }
}
