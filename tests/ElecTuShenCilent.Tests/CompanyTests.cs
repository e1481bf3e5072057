/*
 * Drives the company basic-information form end to end. Each test calls RegisterAndLogin for a
 * company, opens the form by its type name, fills controls found by name and clicks buttons. It
 * then checks the message boxes recorded by dialogs against the company's stored row or the
 * service's query results. The staff test queues a callback with dialogs.Then before the click
 * that shows the add dialog, so the callback fills that window. The file tests set
 * dialogs.FileName first, so the file picker returns the prepared temp file.
 */
using System.Data;
using System.IO;
using System.Windows.Forms;
using Stubs.Testing;
using Xunit;

namespace ElecTuShenCilent.Tests
{
    /// <summary>企业基本信息维护 (CorpBasicInfoForm): profile, staff, certificate files.</summary>
    public class CompanyTests : FormTest
    {
        public CompanyTests(Services services) : base(services)
        {
        }

        [Fact]
        public void ProfileIsSavedThenSentForReviewAndItsStateRead()
        {
            string corp = RegisterAndLogin();
            Form form = Open("ElecTuShenCilent.CorpBasicInfoForm");
            Dialogs.Get<TextBox>(form, "tbaddress").Text = "重庆市渝中区测试路1号";
            Dialogs.Get<TextBox>(form, "tbLegalMan").Text = "王五";
            Dialogs.Get<TextBox>(form, "tbTitleLevelName1").Text = "建筑行业乙级";
            Dialogs.Get<TextBox>(form, "tbCertCode1").Text = "A250000001";
            Dialogs.Click(form, "btnSaveCorpInfo");
            // Joining the recorded messages into the failure text makes a failed assertion show
            // which boxes did appear.
            Assert.True(dialogs.Saw("保存成功"), string.Join("|", dialogs.Messages));
            Assert.Equal("王五", CorpRow(corp)["LegalMan"]);

            Dialogs.Click(form, "btnCommit");
            Assert.True(dialogs.Saw("发起审查成功"), string.Join("|", dialogs.Messages));
            // Sending for review is expected to turn CaseResult from the 0 that an unsent profile
            // keeps (see the empty-address test) into an empty value. It must also disable
            // btnCommit, so the same profile cannot be sent twice.
            Assert.Equal("", CorpRow(corp)["CaseResult"]);
            Assert.False(Dialogs.Get<Button>(form, "btnCommit").Enabled);

            // Only the count is checked: reading the registration state must add exactly one
            // message, whatever its text.
            int before = dialogs.Messages.Count;
            Dialogs.Click(form, "btnCheckRegistration");
            Assert.Equal(before + 1, dialogs.Messages.Count);
        }

        [Fact]
        public void RequiredAddressLeftEmpty_ReviewIsNotRequested()
        {
            string corp = RegisterAndLogin();
            Form form = Open("ElecTuShenCilent.CorpBasicInfoForm");
            Dialogs.Get<TextBox>(form, "tbLegalMan").Text = "王五";
            Dialogs.Click(form, "btnCommit");
            // Only the last message is compared, so the missing-address warning must be the final
            // box the click shows. CaseResult staying 0 proves that no review was requested.
            Assert.Equal("请填写企业详细地址！", dialogs.Messages[dialogs.Messages.Count - 1]);
            Assert.Equal("0", CorpRow(corp)["CaseResult"]);
        }

        [Fact]
        public void StaffMemberIsAddedThenDeleted()
        {
            string corp = RegisterAndLogin();
            Form form = Open("ElecTuShenCilent.CorpBasicInfoForm");
            // The callback is registered before btnAdd is clicked because the add dialog opens
            // during that click. It fills the name, ID card and phone boxes, then presses btnOk.
            dialogs.Then(add =>
            {
                Dialogs.Get<TextBox>(add, "tbUserName").Text = "赵六";
                Dialogs.Get<TextBox>(add, "tbIDCard").Text = "500103199202021234";
                Dialogs.Get<TextBox>(add, "tbPhone").Text = "13900000001";
                Dialogs.Click(add, "btnOk");
            });
            Dialogs.Click(form, "btnAdd");
            DataGridView grid = Dialogs.Get<DataGridView>(form, "dgvPersonnel");
            // A negative row means the new member is missing from the grid. After the delete, the
            // same lookup must return -1.
            int row = Dialogs.RowOf(grid, "IDCard", "500103199202021234");
            Assert.True(row >= 0, string.Join("|", dialogs.Messages));
            string msg = "";
            // Filtering the service query by ID card shows the save reached storage, not just the
            // grid.
            Assert.Equal(1, Service.GetCorpPersonnelInfo("", corp, "500103199202021234", ref msg).Rows.Count);

            Dialogs.Select(grid, row);
            Dialogs.Click(form, "btnDelete");
            Assert.Equal(-1, Dialogs.RowOf(grid, "IDCard", "500103199202021234"));
            Assert.Equal(0, Service.GetCorpPersonnelInfo("", corp, "500103199202021234", ref msg).Rows.Count);
        }

        [Fact]
        public void CertificateFileIsUploadedAndDeleted()
        {
            string corp = RegisterAndLogin();
            Form form = Open("ElecTuShenCilent.CorpBasicInfoForm");
            string file = Path.Combine(Path.GetTempPath(), "营业执照.pdf");
            File.WriteAllText(file, "licence");
            dialogs.FileName = file;
            TreeView tree = Dialogs.Get<TreeView>(form, "tvCorpCertificateFiles");
            // The upload needs a catalogue node to be selected, and the node keyed Catalog11 is
            // searched for through the whole tree.
            tree.SelectedNode = tree.Nodes.Find("Catalog11", true)[0];
            Dialogs.Click(form, "btnAddCertificateFiles");
            string msg = "";
            DataTable files = Service.GetCorpCertificateFileInfo("", corp, "", ref msg);
            Assert.Equal(1, files.Rows.Count);
            // The stored name drops the extension: 营业执照.pdf is saved with FileName 营业执照.
            Assert.Equal("营业执照", files.Rows[0]["FileName"]);
            // Each uploaded file appears as a tree node keyed "File" plus its stored fileGuid.
            // Deleting with that node selected must remove both the record and the node.
            TreeNode fileNode = tree.Nodes.Find("File" + files.Rows[0]["fileGuid"], true)[0];

            tree.SelectedNode = fileNode;
            Dialogs.Click(form, "btnDelectCertificateFiles");
            Assert.Equal(0, Service.GetCorpCertificateFileInfo("", corp, "", ref msg).Rows.Count);
            Assert.Empty(tree.Nodes.Find(fileNode.Name, true));
        }

        [Fact]
        public void CertificateFileWithoutExtension_IsUploaded()
        {
            string corp = RegisterAndLogin();
            Form form = Open("ElecTuShenCilent.CorpBasicInfoForm");
            // With no extension, the whole name 营业执照副本 must be kept as FileName and still get its
            // tree node.
            string file = Path.Combine(Path.GetTempPath(), "营业执照副本");
            File.WriteAllText(file, "licence");
            dialogs.FileName = file;
            TreeView tree = Dialogs.Get<TreeView>(form, "tvCorpCertificateFiles");
            tree.SelectedNode = tree.Nodes.Find("Catalog11", true)[0];
            Dialogs.Click(form, "btnAddCertificateFiles");
            string msg = "";
            DataTable files = Service.GetCorpCertificateFileInfo("", corp, "", ref msg);
            Assert.Equal(1, files.Rows.Count);
            Assert.Equal("营业执照副本", files.Rows[0]["FileName"]);
            Assert.Single(tree.Nodes.Find("File" + files.Rows[0]["fileGuid"], true));
        }
    }
}
