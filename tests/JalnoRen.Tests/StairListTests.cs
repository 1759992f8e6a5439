/*
 * Checks that each stair-list view model built over a CourseStair tracks changes made afterwards
 * through the stairs themselves. One paper with two questions gets two errors on the first and a
 * favourite plus a peek on the second. Each view model's Total then counts the stairs that match
 * its filter.
 */
using System;
using System.Collections.Generic;
using JalnoRen.Model;
using JalnoRen.UI.Model;
using JalnoRen.UI.ViewModels;
using Xunit;

namespace JalnoRen.Tests
{
    public class StairListTests
    {
        [Fact]
        public void StairListsFollowTheirCourseStair()
        {
            var paper = new PaperModel { Title = "A", ListItems = new List<PaperItemModel> { new QstnModel { UID = Guid.NewGuid() }, new QstnModel { UID = Guid.NewGuid() } } };
            var courseStair = new CourseStair();
            courseStair.Init(new CourseModel { UID = Guid.NewGuid(), Name = "C", Papers = new List<PaperModel> { paper } }, "u");
            var error = new ErrorStairViewModel(courseStair);
            var favorite = new FavoriteStairViewModel(courseStair);
            var suggested = new SuggestedStairViewModel(courseStair);
            var suggestedError = new SuggestedErrorStairViewModel(courseStair);
            var highRisk = new HighRiskErrorStairViewModel(courseStair);
            var peeked = new PeekedStairViewModel(courseStair);

            // The view models already exist, so their Totals must follow these later changes.
            courseStair.Stairs[0].Error();
            courseStair.Stairs[0].Error();
            courseStair.Stairs[1].Favorite();
            courseStair.Stairs[1].Peek();

            Assert.Equal(1, error.Total);
            Assert.Equal(1, favorite.Total);
            // Both stairs count as suggested: the first through its errors and the second through
            // the peek.
            Assert.Equal(2, suggested.Total);
            Assert.Equal(1, suggestedError.Total);
            Assert.Equal(1, highRisk.Total);
            Assert.Equal(1, peeked.Total);
            Assert.Equal("A", error.Papers[0].Title);
        }
    }
}
