/*
 * A variable whose value is a parsed expression (a Value) that is evaluated on demand. Edits from
 * the UI go through myControlListener to the Value setter, which registers an undo command whose
 * Run and Undo both call SetVal. SetVal stores the value and calls MyValueChanged. The expression
 * calculator is built lazily from the provider and passed to every control. Persistence stores
 * either the Value object itself or its expression text, which is parsed again on load.
 */
using System;
using System.Windows.Forms;
using Framework.Parse;
using Framework.Storage;
using Framework.UI;

namespace Framework.Variables
{
    public class ExpressionVar : VariableBase
    {
		public interface TestExpression
		{
			string TestExpression();
		}

        class myUndoCommand : UndoableCommand
        {
            private ExpressionVar _parent;
			private Value _newVal;
			private Value _oldVal;

			public myUndoCommand(ExpressionVar parent,Value newVal,Value oldVal)
			{
				_parent=parent;
				_newVal=newVal;
				_oldVal=oldVal;
			}

			public void Undo()
			{
				_parent.SetVal(_oldVal);
			}

			public void Run()
			{
				_parent.SetVal(_newVal);
			}
        }

		void SetVal(Value newValue)
		{
			_val=newValue;
			MyValueChanged();
		}

        private Value _val;
        
		private Value Value
		{
			get
			{
				return _val;
			}
			set
			{
				// The command carries the new value and the current one read through the getter,
				// so Undo can put the current one back.
				RegisterValueUpdate(new myUndoCommand(this,value,Value));
			}
		}


        private parse __expressionCaculator;
        /// <summary>
        /// Built on first read; SetExpressionProvider resets the backing field so the next read
        /// asks the new provider.
        /// </summary>
        private parse _expressionCaculator
        {
            get
            {
                if(__expressionCaculator==null)
                {
                    __expressionCaculator= _expProvider.ProvideExpressionCalculator();
                }
                return __expressionCaculator;
            }
        }

        public ExpressionVar(string label):base(label)
		{
            _tester = new myExressionTester(this);
        }

		public interface ExpressionProvider
		{
			parse ProvideExpressionCalculator();
		}

        private ExpressionProvider _expProvider= new DefaultExpressionProvider();

		public void SetExpressionProvider(ExpressionProvider ep)
		{
			_expProvider=ep;
			__expressionCaculator=null;
			// Reading the property here creates a calculator from the new provider and hands it to
			// each existing control.
			foreach(ExpressionControl c in Controls)
			{
				c.SetExpressionCalculator(_expressionCaculator);
			}
			
		}

		public object Val
		{
			get
			{
                // Evaluated on every read; nothing is cached.
                return CalcResult();
			}
		}

		public void SetExpressionTester(TestExpression tester)
		{
			_tester=tester;
		}

		class myExressionTester:TestExpression
		{
			private ExpressionVar _parent;

			public myExressionTester(ExpressionVar parent)
			{
				_parent=parent;
			}

			#region ExpressionTester Members

			public string TestExpression()
			{
                object o=_parent.CalcResult();
                // A null result is shown as an empty string.
                if (o == null)
                    return "";
                return o.ToString();
			}

			#endregion
		}

		class myControlListener:ExpressionControlListener
		{
			private ExpressionVar _parent;

			public myControlListener(ExpressionVar parent)
			{
				_parent=parent;
			}

			#region ExpressionControlListener Members

			public void ValueChanged(Value newValue)
			{
				_parent.Value=newValue;
			}

			public string TestExpression()
			{
				return _parent._tester.TestExpression();
			}

			public void AddControl(ExpressionControl c)
			{
				_parent.SetControl(c);
			}

			#endregion
		}

		void SetControl(ExpressionControl c)
		{
			if(_expressionCaculator!=null)
			{
				c.SetExpressionCalculator(_expressionCaculator);
			}
			// The control shows the stored expression, not its computed result.
			c.SetValue(_val);
			base.SetControl(c);
		}

		private TestExpression _tester;

		protected override void RefreshValueToUI()
		{
            foreach (ExpressionControl c in Controls)
            {
                c.SetValue(_val);
            }
        }

        bool _calculating=false;

        private object CalcResult()
        {
            if (_val == null)
                return null;
            // If evaluating _val reads this variable's Val again, the second entry finds the flag
            // set and throws instead of recursing forever.
            if (_calculating)
                throw new Exception("Circular expression definition");
            _calculating = true;
            try
            {
                try
                {
                    return _val.GetValue();
                }
                catch (NullReferenceException)
                {
                    // A null reference during evaluation is rethrown as a message that tells the
                    // user to handle empty elements with IsNull.
                    throw new Exception("One of the elements in the expression doesn't have a value, it could be a date element with date 0 or any other element. please use the IsNull function to deal with this problem");
                }
            }
            finally
            {
                // Cleared even when evaluation throws, so one failure does not block later
                // evaluations.
                _calculating = false;
            }
        }

        #region DisplayableVariable Members

        public override void Display(ControlFactory ui)
        {
            ui.AddExpressionControl(new myControlListener(this));
        }

        #endregion

        #region DefaultExpressionProvider : ExpressionProvider

        class DefaultExpressionProvider : ExpressionProvider
        {
            #region ExpressionProvider Members

            public parse ProvideExpressionCalculator()
            {
                return parse.Standard();
            }

            #endregion
        }
        #endregion


        #region SerializabelVariable Members


        public override void Serialize(System.Runtime.Serialization.SerializationInfo info, string name)
        {
            info.AddValue(name, _val);
        }

        public override void DeSerialize(System.Runtime.Serialization.SerializationInfo info, string name)
        {
            // Assigning the field directly skips the undo command and MyValueChanged.
            _val = (Value)info.GetValue(name, typeof(Value));
        }
        #endregion
        #region TextSerializable Members

        public override void SaveTo(Saver saver, string name)
        {
            // A null value is saved as an empty string, and LoadFrom turns an empty string back
            // into null.
            saver.AddString(name, _val == null ? string.Empty : _val.GetExpression());
        }

        public override void LoadFrom(Loader loader, string name)
        {
            try
            {
                string text = loader.GetString(name);
                // If reading or parsing fails, the exception is swallowed and _val keeps its
                // previous value.
                _val = text == string.Empty ? null : _expressionCaculator.Parce(text);
            }
            catch {}
        }

        #endregion
    }
}
