/*
 * VariableManager keeps variables in the order added, each paired with the name it is stored
 * under, and forwards display, serialization and save/load calls to every one of them in that
 * order. IntVar exposes an inner FloatVar as an int.
 */
using System;
using System.Collections;
using Framework.Storage;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace Framework.Variables
{
    public class VariableManager
    {
        /// <summary>
        /// Takes variables and names in alternating order, as AddRange does.
        /// </summary>
        public VariableManager(params object[] variables)
        {
            AddRange(variables);
        }
        private ArrayList _vars = new ArrayList();
        public void Add(Variable var, string serializationName)
        {
            // Duplicates are kept; a variable added twice is handled twice by each forwarding
            // call.
            _vars.Add(new ItemInVarManager(this, var, serializationName));
        }

        public void AddRange(params object[] variablesAndSerializationNames)
        {
            // An odd count throws: (a, "A", b) has 3 items. A non-Variable at an even position is
            // stored as null through the as cast, while a non-string at an odd position throws
            // InvalidCastException.
            if(variablesAndSerializationNames.Length %2!=0)
                throw new Framework.FrameWorkTypes.Exception("Not Enough Parameters");

            for (int i = 0; i < variablesAndSerializationNames.Length; i+=2)
            {
                Add(variablesAndSerializationNames[i] as Variable, (string)variablesAndSerializationNames[i+1]);
            } 
        }
        
        public void DeSerialize(SerializationInfo info)
        {
            foreach (ItemInVarManager iv in _vars)
            {
                iv.DeSerialize(info);
            }
        }

        public void Serialize(SerializationInfo info)
        {
            foreach (ItemInVarManager iv in _vars)
            {
                iv.Serialize(info);
            }
        }

        

        public void Display(Framework.UI.Area area)
        {
            foreach (ItemInVarManager iv in _vars)
            {
                iv.Display(area);
            }
        }

        public void SaveTo(Saver saver)
        {
            foreach (ItemInVarManager item in _vars)
            {
                item.SaveTo(saver);
            }
        }
        public void LoadFrom(Loader loader)
        {
            foreach (ItemInVarManager item in _vars)
            {
                item.LoadFrom(loader);
            }
        }
        /// <summary>
        /// Binds one variable to its name, so each forwarding call passes that name along.
        /// </summary>
        private class ItemInVarManager
        {
            VariableManager _parent;
            public ItemInVarManager(VariableManager parent, Variable var, string serializationName)
            {
                _parent = parent;
                _var = var;
                _serializationName = serializationName;

            }
            Variable _var;
            string _serializationName;

            public void Display(Framework.UI.Area area)
            {
                area.Add(_var);
            }

            public void DeSerialize(SerializationInfo info)
            {
                _var.DeSerialize(info, _serializationName);
            }

            public void Serialize(SerializationInfo info)
            {
                _var.Serialize(info, _serializationName);
            }

            internal void SaveTo(Saver saver)
            {
                _var.SaveTo(saver, _serializationName);
            }

            internal void LoadFrom(Loader loader)
            {
                _var.LoadFrom(loader, _serializationName);
            }
        }
    }

    public class IntVar : VariableContainerBase
    {
        FloatVar _baseVar;
        public IntVar(string label, int val)
            : base(label)
        {
            _baseVar =  new FloatVar(label, val, 0);
            // Registers the inner FloatVar with the container base.
            AddContainedVariable(_baseVar);
        }

        public int Val
        {
            get
            {
                // The cast truncates toward zero: 2.7 gives 2 and -2.7 gives -2.
                return (int) _baseVar.Val;
            }
            set
            {
                // Setting passes the int straight to the inner FloatVar.
                _baseVar.Val = value;
            }
        }
    }
}
