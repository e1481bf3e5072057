/*
 * Exercises the reply window reached from the review-opinion list: exporting the opinion sheet,
 * exchanging problem drawings and reply attachments, opinions that fail to load, and saving and
 * submitting replies. ReplyTest signs in as the Chongqing company and supplies OpenReply.
 * OpenReply finds the reviewed project's row, queues the test's actions with dialogs and clicks
 * the row's operate cell, so the actions run inside the reply window. Each test then checks the
 * messages dialogs collected and the files or service data left behind.
 */
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using UploadOperationLogic;
using Xunit;

namespace ElecTuShenCilent.Tests
{
    /// <summary>审查意见管理 (CensorOptionsForm → CensorIdeaReplyForm): replies, opinion sheet, files.</summary>
    public abstract class ReplyTest : FormTest
    {
        protected ReplyTest(Services services) : base(services)
        {
            // Signs in before any test body runs, so every reply test starts in the Chongqing
            // company's session for province 500000 and city 500100.
            Login(ChongqingCorp, "500000", "500100");
        }

        /// <summary>Opens the reviewed project's opinions from the list and lets drive work in the reply window.</summary>
        protected void OpenReply(System.Action<Form> drive)
        {
            Form options = Open("ElecTuShenCilent.CensorOptionsForm");
            DataGridView list = Dialogs.Get<DataGridView>(options, "dgvprjinfo");
            int row = Dialogs.RowOf(list, "prjguid", ReviewedPrj);
            // RowOf gives a negative index when the project is not listed; the assertion then
            // shows the collected messages, which helps when the list failed to load.
            Assert.True(row >= 0, string.Join("|", dialogs.Messages));
            // The actions are queued before the click because the click opens the reply window
            // that they have to drive.
            dialogs.Then(drive);
            Dialogs.ClickCell(list, row, list.Columns["Columnopterate"].Index);
        }


    }

    public class ReplyTests : ReplyTest
    {
        public ReplyTests(Services services) : base(services)
        {
        }

        [Fact]
        public void OpinionSheetIsWrittenFromTheTemplate()
        {
            // A fresh name each run, such as opinion- followed by 32 hex digits and .doc, so a
            // file left by an earlier run cannot pass the reads below.
            string doc = Path.Combine(Path.GetTempPath(), "opinion-" + System.Guid.NewGuid().ToString("N") + ".doc");
            dialogs.FileName = doc;
            OpenReply(reply =>
            {
                Dialogs.Click(reply, "btnExportIdea");
                reply.Close();
            });
            Assert.True(dialogs.Saw("导出审查意见书成功"), string.Join("|", dialogs.Messages));
            // Read with the system's default encoding; the checks need the project name and one
            // opinion text, and neither %prjname% nor %pagetext% may remain, so both placeholders
            // were filled.
            string text = File.ReadAllText(doc, Encoding.Default);
            Assert.Contains("示例办公楼", text);
            Assert.Contains("疏散楼梯间应设置乙级防火门", text);
            Assert.DoesNotContain("%prjname%", text);
            Assert.DoesNotContain("%pagetext%", text);
        }

        [Fact]
        public void ProblemDrawingsAndReplyAttachmentsAreExchanged()
        {
            string folder = Path.Combine(Path.GetTempPath(), "down-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // A fixed name in the temp folder; the download below must reproduce exactly this name
            // inside the chosen folder.
            string affix = Path.Combine(Path.GetTempPath(), "回复说明.txt");
            File.WriteAllText(affix, "reply attachment");
            dialogs.FolderName = folder;
            dialogs.FileName = affix;
            OpenReply(reply =>
            {
                // A further handler closes the message whose text contains 共导出, the drawing
                // export's summary, so the clicks after it can proceed.
                dialogs.Then(dialogs.CloseWhenSeen("共导出"));
                Dialogs.Click(reply, "btnExportWrongPlt");
                // Upload comes before download, so the attachment fetched next is the one just
                // sent.
                Dialogs.Click(reply, "btnUploadAffix");
                Dialogs.Click(reply, "btnDownLoadAffix");
                reply.Close();
            });
            Assert.True(dialogs.Saw("共导出1张，其中1张导出成功"), string.Join("|", dialogs.Messages));
            Assert.True(dialogs.Saw("上传附件成功"), string.Join("|", dialogs.Messages));
            Assert.True(dialogs.Saw("下载成功"), string.Join("|", dialogs.Messages));
            Assert.Equal("reply attachment", File.ReadAllText(Path.Combine(folder, "回复说明.txt")));
            // Two files: the one exported problem drawing and the downloaded attachment.
            Assert.Equal(2, Directory.GetFiles(folder).Length);
        }

        [Fact]
        public void ReplyAttachmentOpenInAnotherProgram_IsUploaded()
        {
            string affix = Path.Combine(Path.GetTempPath(), "回复说明-已打开.txt");
            File.WriteAllText(affix, "reply attachment");
            dialogs.FileName = affix;
            // A viewer keeps the file open for reading (sharing it for reading) while it is uploaded.
            using (new FileStream(affix, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                // Runs inside the using block, so the upload happens while the read handle is
                // still open; it succeeds only if the upload's own read allows a second reader.
                OpenReply(reply =>
                {
                    Dialogs.Click(reply, "btnUploadAffix");
                    reply.Close();
                });
            }
            Assert.True(dialogs.Saw("上传附件成功"), string.Join("|", dialogs.Messages));
        }

        [Fact]
        public void OpinionsThatDidNotLoad_SaveSubmitAndExportFindNothing()
        {
            // The window is built directly rather than through OpenReply, so dialogs has to be
            // started by hand first.
            dialogs.Start();
            // A project the platform no longer holds (withdrawn after the list was shown): its opinions don't load.
            Form reply = new CensorIdeaReplyForm(System.Guid.NewGuid().ToString());
            reply.Show();
            // Lets the window's load handling run, which here reports that no opinions were
            // fetched.
            Application.DoEvents();
            Dialogs.Click(reply, "btnreply");
            Dialogs.Click(reply, "btnTj");
            Dialogs.Click(reply, "btnExportIdea");
            reply.Close();
            Assert.True(dialogs.Saw("未获取到审查意见"), string.Join("|", dialogs.Messages));
            // The save click and the submit click each end with the nothing-to-save message, so it
            // must appear exactly twice.
            Assert.Equal(2, dialogs.Messages.FindAll(m => m.StartsWith("没有需要保存的回复")).Count);
            Assert.True(dialogs.Saw("没有可以导出的意见"), string.Join("|", dialogs.Messages));
        }
    }

    /// <summary>Submitting the replies changes the project the other reply tests read, so it has its own services.</summary>
    public class ReplySubmitTests : ReplyTest
    {
        public ReplySubmitTests(Services services) : base(services)
        {
        }

        [Fact]
        public void RepliesAreSavedAndSubmitted()
        {
            bool closed = false;
            OpenReply(reply =>
            {
                DataGridView ideas = Dialogs.Get<DataGridView>(reply, "dgvCensoridea");
                // The opinions have to be loaded before replies can be typed; an empty grid fails
                // here with the messages shown.
                Assert.True(ideas.Rows.Count > 0, string.Join("|", dialogs.Messages));
                foreach (DataGridViewRow r in ideas.Rows) r.Cells["ColumnReply"].Value = "已按意见修改";
                DataGridView departments = Dialogs.Get<DataGridView>(reply, "dgvDepartmentIdeas");
                // Every department row gets the same reply, and the service read at the end checks
                // that reply on the first row.
                foreach (DataGridViewRow r in departments.Rows) r.Cells["dataGridViewTextBoxColumn7"].Value = "车道已加宽至4米";
                Dialogs.Click(reply, "btnreply");
                Assert.True(dialogs.Saw("保存回复成功"), string.Join("|", dialogs.Messages));
                Dialogs.Click(reply, "btnTj");
                // Captured inside the handler because submitting is expected to close the window;
                // either a disposed or a hidden window counts as closed.
                closed = reply.IsDisposed || !reply.Visible;
            });
            Assert.True(dialogs.Saw("提交成功"), string.Join("|", dialogs.Messages));
            Assert.True(closed);
            string msg = "";
            // Reads the saved opinions back from the service for the 一审 round; every returned row
            // must carry the reply in Mark.
            DataSet ideasSaved = Service.GetPrjCensorIdea("", ChongqingCorp, ReviewedPrj, "一审", ref msg);
            foreach (DataRow r in ideasSaved.Tables[0].Rows) Assert.Equal("已按意见修改", r["Mark"]);
            Assert.Equal("车道已加宽至4米", Service.GetPrjDepartmentsIdeas("", ChongqingCorp, ReviewedPrj, "一审", ref msg).Rows[0]["DesignReplyContent"]);
        }
    }
}
