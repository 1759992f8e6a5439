/*
 * Checks Stair and CourseStair on a two-paper course with three questions: answer counting, error
 * and suggestion flags, favourites and peeks, and random picking of questions not yet grasped.
 * NewCourseStair builds the course and calls Init twice, so each test also covers a repeated Init.
 */
using System;
using System.Collections.Generic;
using JalnoRen.Model;
using JalnoRen.UI.Model;
using Xunit;

namespace JalnoRen.Tests
{
    public class StairTests
    {
        private static CourseStair NewCourseStair()
        {
            var a = new PaperModel { Title = "A", ListItems = new List<PaperItemModel> { new PaperPartModel(), new QstnModel { UID = Guid.NewGuid() }, new QstnModel { UID = Guid.NewGuid() } } };
            var b = new PaperModel { Title = "B", ListItems = new List<PaperItemModel> { new QstnModel { UID = Guid.NewGuid() } } };
            var course = new CourseModel { UID = Guid.NewGuid(), Name = "C", Papers = new List<PaperModel> { a, b } };
            var courseStair = new CourseStair();
            courseStair.Init(course, "u");
            // The second Init must not duplicate stairs: TotalQstn stays 3, and the PaperPartModel
            // item yields no stair.
            courseStair.Init(course, "u");
            return courseStair;
        }

        [Fact]
        public void AnswersCountAndFlagTheStair()
        {
            var courseStair = NewCourseStair();
            int changes = 0;
            courseStair.StairChanged += (s, e) => changes++;
            Stair stair = courseStair.Stairs[0];

            stair.Error();
            Assert.True(stair.IsErrorAndSuggested);
            Assert.False(stair.IsHighFrqError);
            // One error sets IsErrorAndSuggested; a second error is needed for IsHighFrqError.
            stair.Error();
            Assert.True(stair.IsHighFrqError);
            courseStair.Stairs[2].Correct();
            Assert.Equal(3, courseStair.TotalQstn);
            Assert.Equal(2, courseStair.QstnTried);
            Assert.Equal(1, courseStair.QstnGrasped);

            // A later correct answer keeps the error count at 2 but clears IsSuggested and makes
            // the stair grasped, raising QstnGrasped from 1 to 2.
            stair.Correct();
            Assert.Equal(2, stair.TimesOfError);
            Assert.False(stair.IsSuggested);
            Assert.Equal(2, courseStair.QstnGrasped);
            // Each answer raises StairChanged once: two errors plus two corrects make 4.
            Assert.Equal(4, changes);
            Assert.Equal("A", stair.PaperName);
            Assert.Equal("B", courseStair.Stairs[2].PaperName);
        }

        [Fact]
        public void FavoriteAndPeekMarkTheStair()
        {
            Stair stair = NewCourseStair().Stairs[1];

            stair.Favorite();
            Assert.True(stair.IsFavorite);
            // A favourite alone does not make a stair suggested; a peek does, without the error
            // flag.
            Assert.False(stair.IsSuggested);
            stair.Peek();
            Assert.True(stair.IsPeeked);
            Assert.True(stair.IsSuggested);
            Assert.False(stair.IsErrorAndSuggested);
        }

        [Fact]
        public void RandomGetStairRunsOutOnceAllAreGrasped()
        {
            var courseStair = NewCourseStair();
            courseStair.Stairs[0].Correct();
            courseStair.Stairs[1].Correct();

            // Only the third stair is still not grasped, so the random pick has one candidate, and
            // none after it is answered.
            Assert.Same(courseStair.Stairs[2], courseStair.RandomGetStair());
            courseStair.Stairs[2].Correct();
            Assert.Null(courseStair.RandomGetStair());
        }
    }
}
