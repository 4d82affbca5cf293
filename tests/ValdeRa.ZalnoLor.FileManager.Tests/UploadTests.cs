/*
 * Exercises uploads through FileUploader and QuickImageUploader, both alone and on the upload demo
 * page, by feeding in-memory files to InputFile. Each test then checks the raised callback, the
 * rendered stored and refused lists, the quota text and the files written under Root. Refusals for
 * quota and file type are covered, as is a typed folder containing .. segments. A last test reads
 * the structure table on the file structure page. The demo page's uploaders are picked by index,
 * so their order on the page matters.
 */
using Bunit;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.Extensions.DependencyInjection;
using ValdeRa.ZalnoLor.FileManager.Blazor.Components.Upload;
using ValdeRa.ZalnoLor.FileManager.Demo.Pages;
using ValdeRa.ZalnoLor.FileManager.FileItems;
using Xunit;

namespace ValdeRa.ZalnoLor.FileManager.Tests;

public class UploadTests : DemoTestContext
{
    [Fact]
    public void Two_files_in_one_choice_land_in_the_fixed_folder_are_listed_and_raise_OnUploadCompleted()
    {
        // Stays null until OnUploadCompleted fires; the wait below keeps retrying until it is set.
        List<FileItemDto>? completed = null;
        var uploader = Render<FileUploader>(parameters => parameters
            .Add(p => p.StructureKey, "General").Add(p => p.FolderPath, "/web/demo").Add(p => p.AllowMultiple, true)
            .Add(p => p.ShowStorageQuota, true).Add(p => p.OnUploadCompleted, files => completed = files));
        Assert.Contains("0 B of 50 MB used", uploader.Markup);

        uploader.FindComponent<InputFile>().UploadFiles(
            InputFileContent.CreateFromText("one", "a.txt"), InputFileContent.CreateFromText("two", "b.txt"));

        uploader.WaitForAssertion(() => Assert.Equal(["/web/demo/a.txt", "/web/demo/b.txt"], completed!.Select(file => file.Path)));
        // The structure key and folder path map to nested directories under Root, so /web/demo in
        // General becomes General/web/demo.
        Assert.Equal("two", File.ReadAllText(Path.Combine(Root, "General", "web", "demo", "b.txt")));
        Assert.Equal(["a.txt: stored", "b.txt: stored"], uploader.FindAll(".file-uploader__stored").Select(item => item.TextContent));
        // Usage rises from 0 to 6 B because "one" and "two" are three bytes each.
        Assert.Contains("6 B of 50 MB used", uploader.Markup);
    }

    [Fact]
    public void Selector_example_stores_in_the_chosen_structure_and_a_typed_folder_stays_inside_it()
    {
        // Index 1 is the page's second uploader, the one with a structure selector.
        var uploader = Render<FileManagerUploadDemoPage>().FindComponents<FileUploader>()[1];
        uploader.Find("select").Change("Images");
        // The typed path climbs up twice and steps through web and back; the final assertion
        // expects the file in Images/web/x, so here the .. segments do not leave the structure.
        uploader.Find("input:not([type=file])").Change("../../web/../x");

        uploader.FindComponent<InputFile>().UploadFiles(InputFileContent.CreateFromBinary([1, 2, 3], "pic.png"));

        uploader.WaitForAssertion(() => Assert.Single(uploader.FindAll(".file-uploader__stored")));
        Assert.True(File.Exists(Path.Combine(Root, "Images", "web", "x", "pic.png")));
    }

    [Fact]
    public void Files_beyond_the_quota_or_of_a_type_the_structure_does_not_allow_are_refused_and_not_stored()
    {
        // This runs before the page is rendered and cuts the first structure's quota to 5 bytes,
        // so the 8-byte "too long" file cannot fit.
        Services.PostConfigure<FileManagerOptions>(options => options.Structures[0].Quota = 5);
        var uploaders = Render<FileManagerUploadDemoPage>().FindComponents<FileUploader>();
        uploaders[1].Find("select").Change("Images");

        uploaders[0].FindComponent<InputFile>().UploadFiles(InputFileContent.CreateFromText("too long", "big.txt"));
        // The Images structure allows only the image extensions listed in the table test, so .txt
        // is refused.
        uploaders[1].FindComponent<InputFile>().UploadFiles(InputFileContent.CreateFromText("x", "note.txt"));

        uploaders[0].WaitForAssertion(() => Assert.Equal("big.txt: The file does not fit in the quota of 5 B.",
            uploaders[0].Find(".file-uploader__refused").TextContent));
        uploaders[1].WaitForAssertion(() => Assert.Equal("note.txt: Files of type .txt are not allowed here.",
            uploaders[1].Find(".file-uploader__refused").TextContent));
        // No file anywhere under Root shows that both refusals happened before anything was
        // written.
        Assert.Empty(Directory.EnumerateFiles(Root, "*", SearchOption.AllDirectories));
    }

    [Fact]
    public void Quick_uploader_previews_an_image_in_its_folder_and_refuses_a_text_file()
    {
        // Index 2 is the third quick image uploader on the page, the one storing into web/avatars.
        var uploader = Render<FileManagerUploadDemoPage>().FindComponents<QuickImageUploader>()[2];
        Assert.Equal("Max 5MB, JPG/PNG/WebP", uploader.Find(".quick-image-uploader__preview").TextContent.Trim());

        uploader.FindComponent<InputFile>().UploadFiles(InputFileContent.CreateFromBinary([1, 2, 3], "face.png"));
        // The preview src is the public /files URL of the stored image.
        uploader.WaitForAssertion(() => Assert.Equal("/files/General/web/avatars/face.png", uploader.Find("img").GetAttribute("src")));

        uploader.FindComponent<InputFile>().UploadFiles(InputFileContent.CreateFromText("x", "note.txt"));
        uploader.WaitForAssertion(() => Assert.Contains("Only JPG, PNG and WebP images up to 5 MB.", uploader.Markup));
        // The refused text file must not reach the avatars folder.
        Assert.False(File.Exists(Path.Combine(Root, "General", "web", "avatars", "note.txt")));
    }

    [Fact]
    public void File_structure_page_lists_both_structures_with_their_limits_and_used_space()
    {
        // Five bytes of content are stored, so Images reports 5 B of usage.
        Store("Images", "/", "a.png", "12345");

        // Skip(1) drops the header row; each remaining row becomes the list of its cell texts.
        var rows = Render<FileStructureDemoPage>().FindAll("tr").Skip(1)
            .Select(row => row.Children.Select(cell => cell.TextContent)).ToList();

        Assert.Equal(["General", "General files", "Any", "No limit", "0 B of 50 MB used"], rows[0]);
        Assert.Equal(["Images", "Images", ".jpg, .jpeg, .png, .gif, .webp", "5 MB", "5 B of 20 MB used"], rows[1]);
    }
}
