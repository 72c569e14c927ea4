/*
 * Checks that links are built as prefix, server, app, numeric action and numeric id joined by
 * slashes, and that parsing reads the same parts back. Parsing also matches the prefix in any case
 * and marks a link invalid when a part is missing or not numeric.
 */
using Melretro.Newsfeed.Shared.Helpers;
using Xunit;

namespace Melretro.Newsfeed.Shared.Tests
{
    public class LinkHelperTests
    {
        [Fact]
        public void BuiltLink_ParsesBackToTheSameParts()
        {
            // ViewStory is written as 1 in the path, and parsing maps 1 back to ViewStory.
            var built = new LinkHelper.PulseLink("srv", "app", LinkHelper.ActionType.ViewStory, 12);

            var parsed = new LinkHelper.PulseLink(built.Url);

            Assert.Equal("Melretro.News://srv/app/1/12", built.Url);
            Assert.True(parsed.IsValid);
            Assert.Equal("srv", parsed.Server);
            Assert.Equal("app", parsed.App);
            Assert.Equal(LinkHelper.ActionType.ViewStory, parsed.ActionType);
            Assert.Equal(12, parsed.ActionId);
        }

        [Fact]
        public void Prefix_MatchesInAnyCase()
        {
            // The prefix check ignores case both in IsPulseUrl and in the parser. A link with
            // another scheme is invalid and leaves Server null.
            Assert.True(LinkHelper.IsPulseUrl("MELRETRO.NEWS://srv"));
            Assert.False(LinkHelper.IsPulseUrl("http://srv/app/1/12"));
            Assert.True(new LinkHelper.PulseLink("melretro.news://srv/app/1/12").IsValid);

            var foreign = new LinkHelper.PulseLink("http://srv/app/1/12");
            Assert.False(foreign.IsValid);
            Assert.Null(foreign.Server);
        }

        /// <summary>
        /// Each case either lacks a part, gives the action as a word or has a non-numeric id, and
        /// any one of these makes IsValid false.
        /// </summary>
        [Theory]
        [InlineData("Melretro.News://srv/app")]
        [InlineData("Melretro.News://srv/app/view/12")]
        [InlineData("Melretro.News://srv/app/1")]
        [InlineData("Melretro.News://srv/app/1/x")]
        public void MissingNonNumericOrUndefinedPart_MakesTheLinkInvalid(string url)
        {
            Assert.False(new LinkHelper.PulseLink(url).IsValid);
        }

        [Fact]
        public void NumberThatIsNoActionType_ReadsAsUnknown_AndTheLinkIsInvalid()
        {
            // 5 is no defined action, so the parser yields Unknown instead of throwing, and the
            // link is then invalid.
            var link = new LinkHelper.PulseLink("Melretro.News://srv/app/5/12");

            Assert.Equal(LinkHelper.ActionType.Unknown, link.ActionType);
            Assert.False(link.IsValid);
        }
    }
}
