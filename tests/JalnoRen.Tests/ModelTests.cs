/*
 * Checks two lookups on hand-built JalnoRen model objects: a program-category tree searched at
 * every level, and a paper's item list scanned for the case a question belongs to. Each test
 * builds its data inline and asserts only on return values, so no server or file is involved.
 */
using System;
using System.Collections.Generic;
using JalnoRen.Model;
using Xunit;

namespace JalnoRen.Tests
{
    public class ModelTests
    {
        [Fact]
        public void ProgramCategoryLookupsSearchTheWholeTree()
        {
            Guid c1 = Guid.NewGuid(), c2 = Guid.NewGuid(), lt1 = Guid.NewGuid(), lt2 = Guid.NewGuid(), lt3 = Guid.NewGuid();
            var p0 = new ProgramModel { UID = Guid.NewGuid(), Name = "P0", Courses = new List<LTCourseModel> { new LTCourseModel { UID = lt1, CourseUID = c1 } } };
            var p1 = new ProgramModel { UID = Guid.NewGuid(), Name = "P1", Courses = new List<LTCourseModel> { new LTCourseModel { UID = lt2, CourseUID = c2 }, new LTCourseModel { UID = lt3, CourseUID = c1 } } };
            var child = new ProgramCategoryModel { Children = new List<ProgramCategoryModel>(), Programs = new List<ProgramModel> { p1 } };
            var root = new ProgramCategoryModel { Children = new List<ProgramCategoryModel> { child }, Programs = new List<ProgramModel> { p0 } };

            // c1 is listed by P0 and again by P1's second course, but the expected list holds it
            // once, in first-seen order, with root and child both searched.
            Assert.Equal(new List<Guid> { c1, c2 }, root.GetCourseUIDs());
            Assert.Same(p1, root.GetProgram(p1.UID));
            Assert.Null(root.GetProgram(Guid.NewGuid()));
            // lt3 is an LTCourseModel UID, not a CourseUID; it is found in the child's program P1
            // and resolves to c1.
            Assert.Equal(c1, root.GetCourseByUID(lt3).CourseUID);
            Assert.Equal("P1", root.GetCourseProgramNameByCourseUID(lt3));
            Assert.Null(root.GetCourseProgramNameByCourseUID(Guid.NewGuid()));
        }

        [Fact]
        public void GetQstnCaseFindsTheCaseUntilTheNextPart()
        {
            var q1 = new QstnModel { UID = Guid.NewGuid() };
            var q3 = new QstnModel { UID = Guid.NewGuid() };
            var q5 = new QstnModel { UID = Guid.NewGuid() };
            var c2 = new CaseModel { UID = Guid.NewGuid() };
            var paper = new PaperModel { ListItems = new List<PaperItemModel> { new PaperPartModel(), q1, c2, q3, new PaperPartModel(), q5 } };

            // q1 comes before any case, q3 follows c2 in the same part, and q5 comes after a new
            // PaperPartModel, which ends c2's reach.
            Assert.Null(paper.GetQstnCase(q1));
            Assert.Same(c2, paper.GetQstnCase(q3));
            Assert.Null(paper.GetQstnCase(q5));
        }
    }
}
