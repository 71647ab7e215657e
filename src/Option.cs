/*
 * Base of a Some/None result type that also holds a deferred pipeline. The AndThen... methods
 * append a named step with its delegates to this instance's list and return the same instance, so
 * calls can be chained. Exec then threads the current option through the steps in order, where
 * each step may replace it, and stops once it becomes None. An exception thrown by a step is
 * stored on the option current at that moment instead of propagating.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace myOptionWeb
{
    public abstract class Option<T> 
    {
        OptionType tag;
        Exception _exception;
        /// <summary>
        /// Created lazily through Steps; it stays null until a step is added, which Exec uses to
        /// tell that no steps were recorded.
        /// </summary>
        ArrayList _steps;

        protected Option(OptionType tag)
        {
            this.tag = tag;
        }

        protected Option(OptionType tag, Exception ex)
        {
            this.tag = tag;
            if (ex != null) _exception = ex;
        }

        private ArrayList Steps
        {
            get
            {
                if (_steps == null)
                    _steps = new ArrayList();
                return _steps;
            }
        }

        public Exception ExOption
        {
            get { return _exception; }
        }
        public OptionType Tag
        {
            get { return tag; }
        }

        public bool MatchNone()
        {
            return this.Tag == OptionType.None;
        }

        /// <summary>
        /// Relies on every Some-tagged instance being a Some&lt;T&gt;; for None it outputs
        /// default(T) and returns false.
        /// </summary>
        public bool MatchSome(out T value)
        {
            if (this.Tag == OptionType.Some)
                value = ((Some<T>)this).Value;
            else
                value = default(T);

            return this.Tag == OptionType.Some;
        }

        /// <summary>
        /// Returns this so it can be used inline in chained calls.
        /// </summary>
        protected Option<T> SetException(Exception ex)
        {
            _exception = ex;
            return this;
        }

        public Option<T> Exec()
        {
            // A Some with no recorded steps still yields a fresh None, not itself.
            if (_steps == null)
                return new None<T>();
            if (MatchNone())
                return this;

            Option<T> current = this;
            try
            {
                // Only the steps stored on the starting option are run; steps added to options
                // that the delegates return are ignored here.
                foreach (Tuple<string, List<MulticastDelegate>> step in _steps)
                {
                    if (current.tag == OptionType.None)
                        return current;

                    Func<Option<T>, Option<T>> onContinue;
                    Func<Option<T>, bool> check;
                    switch (step.Item1)
                    {
                        case "AndThen":
                            // A null delegate ends the pipeline with None instead of throwing.
                            onContinue = (Func<Option<T>, Option<T>>)step.Item2[0];
                            if (onContinue != null)
                                current = onContinue(current);
                            else
                                current = new None<T>();
                            break;

                        case "decideCheck":
                            check = (Func<Option<T>, bool>)step.Item2[0];
                            onContinue = (Func<Option<T>, Option<T>>)step.Item2[1];
                            // A false or missing check turns the result into None; there is no
                            // alternative branch.
                            if (check != null && onContinue != null && check(current))
                                current = onContinue(current);
                            else
                                current = new None<T>();
                            break;

                        case "decideCaseCheck":
                            int count = step.Item2.Count;
                            bool matched = false;
                            // Delegates are stored as check/continuation pairs. The first pair
                            // whose check passes wins, so with cases [(c1,f1),(c2,f2)], c1 false
                            // and c2 true, the result is f2(current). No match or an empty list
                            // gives None.
                            for (int index = 0; index < count; index += 2)
                            {
                                check = (Func<Option<T>, bool>)step.Item2[index];
                                onContinue = (Func<Option<T>, Option<T>>)step.Item2[index + 1];
                                if (check != null && onContinue != null && check(current))
                                {
                                    current = onContinue(current);
                                    matched = true;
                                    break;
                                }
                            }
                            if (!matched)
                                current = new None<T>();
                            break;

                        case "decideIfElse":
                            Func<Option<T>, Option<T>> tryFirst = (Func<Option<T>, Option<T>>)step.Item2[0];
                            Func<Option<T>, Option<T>> tryNext = (Func<Option<T>, Option<T>>)step.Item2[1];
                            if (tryFirst == null)
                            {
                                current = new None<T>();
                                break;
                            }
                            Option<T> first = tryFirst(current);
                            if (!first.MatchNone())
                                current = first;
                            else if (tryNext != null)
                                current = tryNext(current);
                            else
                                current = new None<T>();
                            break;

                        default:
                            // Unknown step names are skipped without changing current.
                            continue;
                    }
                }
            }
            catch (Exception ex)
            {
                // current is still the option from before the failing step, so the result keeps
                // that tag, for example Some, with ExOption set.
                current._exception = ex;
            }
            return current;
        }

        public Option<T> AndThen(Func<Option<T>, Option<T>> onContinue)
        {
            var funcs = new List<MulticastDelegate>();
            funcs.Add(onContinue);
            Steps.Add(Tuple.Create("AndThen", funcs));
            return this;
        }

        public Option<T> AndThenCheck(Func<Option<T>, bool> Check, Func<Option<T>, Option<T>> onTrue)
        {
            var funcs = new List<MulticastDelegate>();
            funcs.Add(Check);
            funcs.Add(onTrue);
            Steps.Add(Tuple.Create("decideCheck", funcs));
            return this;
        }

        public Option<T> AndThenCaseCheck(List<Tuple<Func<Option<T>, bool>, Func<Option<T>, Option<T>>>> Checks)
        {
            var funcs = new List<MulticastDelegate>();
            foreach (var caseTuple in Checks)
            {
                funcs.Add(caseTuple.Item1);
                funcs.Add(caseTuple.Item2);
            }
            Steps.Add(Tuple.Create("decideCaseCheck", funcs));
            return this;
        }

        public Option<T> AndThenIfElse(Func<Option<T>, Option<T>> tryFirst, Func<Option<T>, Option<T>> tryNext)
        {
            var funcs = new List<MulticastDelegate>();
            funcs.Add(tryFirst);
            funcs.Add(tryNext);
            Steps.Add(Tuple.Create("decideIfElse", funcs));
            return this;
        }

        public static List<Tuple<Func<Option<T>, bool>, Func<Option<T>, Option<T>>>> createCaseList()
        {
            return new List<Tuple<Func<Option<T>, bool>, Func<Option<T>, Option<T>>>>();
        }

        /// <summary>
        /// The ref parameter lets a null list be created here and handed back to the caller.
        /// </summary>
        public static void AddToCaseList(Tuple<Func<Option<T>, bool>, Func<Option<T>, Option<T>>> CaseTuple, ref List<Tuple<Func<Option<T>, bool>, Func<Option<T>, Option<T>>>> caseList)
        {
            if (caseList == null)
                caseList = createCaseList();
            caseList.Add(CaseTuple);
        }

        public static void AddToCaseList(Func<Option<T>, bool> Check, Func<Option<T>, Option<T>> onContinue, ref List<Tuple<Func<Option<T>, bool>, Func<Option<T>, Option<T>>>> caseList)
        {
            if (caseList == null)
                caseList = createCaseList();
            caseList.Add(new Tuple<Func<Option<T>, bool>, Func<Option<T>, Option<T>>>(Check, onContinue));
        }
    }
}
