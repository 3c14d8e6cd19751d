/*
 * Starts the book on a page through BookScenes and checks BookNavigation's answers: -1 for next
 * from page 20 and for previous from page 5, up from page 3 to page 2 but none from page 1, and
 * page 12 as the other book type of page 11.
 */
using Xunit;

public class BookNavigationTests
{
    [Fact]
    public void NextAndPreviousStayInTheSameFolderAndDepth()
    {
        BookScenes.Start(20);
        Assert.Equal(-1, BookNavigation.GetNextScene());

        BookScenes.Start(5);
        Assert.Equal(-1, BookNavigation.GetPreviousScene());
    }

    [Theory]
    [InlineData(3, 2)]
    [InlineData(1, -1)]
    public void GoUpFollowsTheDepthOfThePath(int page, int expected)
    {
        BookScenes.Start(page);

        Assert.Equal(expected, BookNavigation.LoadGoUpScene());
    }

    [Fact]
    public void TheOtherBookTypeOfAReviewPartIsTheOtherBooksReview()
    {
        BookScenes.Start(11);
        Assert.Equal(12, BookNavigation.GetTheOtherBookTypeScene());
    }
}
