/*
 * Checks fetching new blog comments from an FTP server into a project and accepting one. The test
 * puts an unaccepted comment into the server copy of news_blog[0].xml and expects GetNewPosts to
 * list just that comment. It then expects AcceptComment to add the comment, accepted, to the local
 * blog content.
 */
using System.IO;
using System.Linq;
using ValroRo.BusinessObjects;
using ValroRo.Mediators;
using ValroRo.UICore.MessageWindows;
using ValroRo.SiteModel;
using ValroRo.SiteModel.content.news.xml;
using Xunit;

namespace ProjectWork.Tests
{
    public class CommentsTests
    {
        /// <summary>New comments, as the Manage project plugin's "New comments" command gets and accepts them.</summary>
        [Fact]
        public void NewComments_ListsUnacceptedServerComments_AndAcceptAddsThemToTheLocalBlog()
        {
            using (FtpServer server = new FtpServer())
            using (Answers errors = new Answers().Every<ErrorView>())
            {
                // server.Use ties the archive to the server's site folder, whose data/panels
                // folder is filled below.
                Project project = Site.Open(Site.Project(z => server.Use(z, "site")));
                string panels = Path.Combine(Path.Combine(server.Dir, "site"), "data", "panels");
                Directory.CreateDirectory(panels);
                string blog = File.ReadAllText(Path.Combine(Site.Root(project), "bin", "data", "panels", "news_blog[0].xml"));
                File.WriteAllText(Path.Combine(panels, "news_blog[0].xml"), blog.Replace("</comments>",
                    "<comment accept=\"0\" date=\"2026-02-01T00:00:00\" author=\"Reader\" email=\"r@example.com\" website=\"\"><commentbody><![CDATA[Thanks!]]></commentbody></comment></comments>"));
                // A panel file that is not blog XML must add nothing to NewComments, which is
                // expected to hold exactly one item.
                File.WriteAllText(Path.Combine(panels, "news[0].xml"), "not a blog");

                Assert.True(ProjectManipulateMediator.GetNewPosts(project));
                CommentInfo info = Assert.Single(project.NewComments);
                Assert.Equal("news_blog[0].xml", info.ParentXML);
                Assert.Equal("Reader", info.Comment.author);

                project.AcceptComment(info);

                news_blog local = (news_blog)project.LoadPanelContent(PanelType.news_blog, "news_blog[0].xml");
                comment accepted = ((news_item_blog)local.News[0]).Comments.Cast<comment>().Last();
                Assert.Equal("Reader", accepted.author);
                // accept goes from 0 on the server to 1 in the local copy.
                Assert.Equal(1, accepted.accept);
            }
        }
    }
}
