/*
 * Keeps an ordered list of tutorial steps and a cursor that walks through them. AddStep appends
 * steps, and the first one added becomes current. Next, Previous and Restart move the cursor. Each
 * step's delegate computes its display rectangle when called.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Dorrinex.EnterpriseManager.Foundation.UI
{
    public class Tutorial
    {

        public class Step
        {
            public delegate Rectangle GetLocationRect();

            public Step(uint number, string name, string text, GetLocationRect getShowLocation)
            {
                Number = number;
                Name = name;
                Text = text;
                GetShowLocation = getShowLocation;
            }

            public uint Number { get; set; }
            public string Name { get; set; }
            public string Text { get; set; }
            public GetLocationRect GetShowLocation { get; set; }
        }

        public LinkedList<Step> Steps { get; private set; }
        /// <summary>
        /// Null until the first step is added, so before that Current is null and HasNext and
        /// HasPrevious are false.
        /// </summary>
        private LinkedListNode<Step> _current;
        public Step Current { get { return _current?.Value; } }

        public bool HasNext { get { return _current?.Next != null; } }
        public bool HasPrevious { get { return _current?.Previous != null; } }

        public Tutorial()
        {
            Steps = new LinkedList<Step>();
        }

        public Step Next()
        {
            // At the last step, or with no steps, the cursor stays where it is and null is
            // returned.
            if (this.HasNext)
            {
                this._current = this._current.Next;
                return this._current.Value;
            }
            else
                return null;
        }

        public Step Previous()
        {
            if (this.HasPrevious)
            {
                this._current = this._current.Previous;
                return this._current.Value;
            }
            else
                return null;
        }

        public void AddStep(Step step)
        {
            // Only the first added step sets the cursor; later steps are appended after it, so a
            // tutorial in progress keeps its position.
            if (!this.Steps.Any())
            {
                this.Steps.AddFirst(step);
                this._current = this.Steps.First;
            }
            else
            {
                this.Steps.AddLast(step);
            }
        }

        public void Restart()
        {
            // With no steps, First is null, which leaves Current null.
            this._current = this.Steps.First;
        }
    }
}
