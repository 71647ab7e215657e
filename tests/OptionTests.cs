/*
 * Unit tests that fix how Option chains behave once Exec runs them, and how OptionConvert.Cont
 * carries a value into another Option type. Each test builds a short chain from Option.Some or
 * Option.None, executes it, and reads the outcome with ReadValue, MatchNone or ExOption.
 */
using System;
using myOptionWeb;
using Xunit;

namespace myOptionWeb.Tests
{
    /// <summary>
    /// The rules that the Option chains rest on, and OptionConvert.Cont.
    /// </summary>
    public class OptionTests
    {
        [Fact]
        public void ChainWithoutStepsGivesNoneAndNoneStartComesBackAsItIs()
        {
            // A chain with no steps gives None even though it starts from Some(1).
            Assert.True(Option.Some(1).Exec().MatchNone());

            var start = Option.None<int>();
            // Assert.Same checks identity: a None start comes back as the very same instance, and
            // the step that would give Some(2) does not turn it into a value.
            Assert.Same(start, start.AndThen(o => Option.Some(2)).Exec());
        }

        [Fact]
        public void AndThenCheckIsAGate()
        {
            Assert.Equal(2, Option.ReadValue(Option.Some(1).AndThenCheck(o => true, o => Option.Some(2)).Exec()));
            Assert.True(Option.Some(1).AndThenCheck(o => false, o => Option.Some(2)).Exec().MatchNone());
        }

        [Fact]
        public void AndThenCaseCheckTakesTheFirstPassingPairElseNone()
        {
            var cases = Option<int>.createCaseList();
            // Pairs are tried in the order added: the false check is skipped, the first true pair
            // gives 3, and the later pair giving 4 is never used.
            Option<int>.AddToCaseList(o => false, o => Option.Some(2), ref cases);
            Option<int>.AddToCaseList(o => true, o => Option.Some(3), ref cases);
            Option<int>.AddToCaseList(o => true, o => Option.Some(4), ref cases);

            Assert.Equal(3, Option.ReadValue(Option.Some(1).AndThenCaseCheck(cases).Exec()));
            Assert.True(Option.Some(1).AndThenCaseCheck(Option<int>.createCaseList()).Exec().MatchNone());
        }

        [Fact]
        public void AndThenIfElseHandsTryNextTheInputFromBeforeTheStep()
        {
            Func<Option<int>, Option<int>> add10 = o => Option.Some(Option.ReadValue(o) + 10);

            // The step before gives Some(5); when the first function yields None, add10 receives
            // that Some(5) rather than the chain's Some(1), so 5 + 10 = 15.
            Assert.Equal(15, Option.ReadValue(Option.Some(1).AndThen(o => Option.Some(5))
                .AndThenIfElse(o => Option.None<int>(), add10).Exec()));
            Assert.Equal(6, Option.ReadValue(Option.Some(1).AndThen(o => Option.Some(5))
                .AndThenIfElse(o => Option.Some(6), add10).Exec()));
        }

        [Fact]
        public void ExceptionInAStepEndsOnThePreviousResult()
        {
            bool ranAfter = false;
            var result = Option.Some(1)
                .AndThen(o => Option.Some(2))
                .AndThen(o => { throw new InvalidOperationException("step failed"); })
                .AndThen(o => { ranAfter = true; return o; })
                .Exec();

            // A throwing step stops the chain: the result keeps the previous Some(2), carries the
            // exception in ExOption, and the next step never runs.
            Assert.Equal(2, Option.ReadValue(result));
            Assert.Equal("step failed", result.ExOption.Message);
            Assert.False(ranAfter);
        }

        [Fact]
        public void ContGivesTheContinuationsResultOrNone()
        {
            Assert.Equal("2", Option.ReadValue(OptionConvert<int, string>.Cont(o => Option.Some((Option.ReadValue(o) + 1).ToString()), Option.Some(1))));

            bool ran = false;
            var fromNone = OptionConvert<int, string>.Cont(o => { ran = true; return Option.Some("x"); }, Option.None<int>());
            Assert.True(fromNone.MatchNone());
            Assert.False(ran);

            var failed = OptionConvert<int, string>.Cont(o => { throw new ArgumentException("bad"); }, Option.Some(1));
            Assert.True(failed.MatchNone());
            Assert.Equal("bad", failed.ExOption.Message);
        }
    }
}
