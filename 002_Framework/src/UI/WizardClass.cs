/*
 * Runs a modal multi-step wizard. AddStep builds the ordered steps, and ShowWizard shows the first
 * one in a dialog. The button the dialog returns runs its Click, and Next or Back call DisplayStep
 * for the neighbouring step from inside that call, so each move nests another dialog call. Finish
 * sets the result to true, and ShowWizard returns it once every nested call has unwound.
 */
using System;
using System.Collections;
using System.Drawing ;

namespace Framework.UI
{
	public class WizardClass : Wizard
	{
		/// <summary>
		/// Only WizFact creates instances, through the WizardFactory property.
		/// </summary>
		private WizardClass(string name){
			_name = MultiLengualSupport.Translate (name);
		}
		private string _name ;
		private bool _result ;

		public static WizardFactory WizardFactory{
			get{
				return new WizFact();
			}
		}
		private class WizFact : WizardFactory{
			public Wizard CreateWizard(string name){
				return new WizardClass(name);
			}
		}
		public WizardStep AddStep (string StepName){
			myWizardStep step = new myWizardStep (this,StepName);
			_steps.Add (step);
			return step;
		}
		private void DisplayStep(myWizardStep step){
			Debug.WriteTimeLine("Start Display Step");
			FriendlyForm f = WindowsForms.Forms.GetWizardForm (null,_name);
			step.DisplayTo(f);
			// A step before the last gets Next as accept button, plus a Finish button when
			// allowed; the last step gets Finish as accept button only when allowed.
			if (NotLastStep(step)){
				if (step.CanFinish ){
					f.AddButton(new Finish (this));
				}
				f.SetAcceptButton(CreateNextStepButon(step));
			}else if (step.CanFinish ){
				f.SetAcceptButton(new Finish (this));
			}
			// Back is offered on every step after the first.
			if (_steps.IndexOf(step)>0){
				f.AddButton(CreateBackStepButon(step));
			}
			f.SetCancelButton(new Close(this));
			Debug.WriteTimeLine("Show wizard step");
			// Anything that is not a wizardButton, such as null, runs nothing and ends this step.
			wizardButton b = f.ShowDialog () as wizardButton ;
			if (b!= null){
				b.Click();
			}
		}
		private bool NotLastStep(myWizardStep step){
			// IndexOf compares references, so step positions follow the order of AddStep.
			return _steps.IndexOf(step)<_steps.Count-1;
		}
		private ChangeStep CreateNextStepButon(myWizardStep step){
			return new ChangeStep (this,(myWizardStep)(_steps[_steps.IndexOf(step)+1]),MultiLengualSupport.Translate("&Next >"));
		}
		private ChangeStep CreateBackStepButon(myWizardStep step){
			return new ChangeStep (this,(myWizardStep)(_steps[_steps.IndexOf(step)-1]),MultiLengualSupport.Translate("< &Back"));
		}

		public bool ShowWizard(){
			// Cleared so an earlier run's Finish does not carry over; at least one step must
			// exist, or _steps[0] throws.
			_result = false ;
			DisplayStep((myWizardStep)_steps[0]);
			return _result ;
		}
		private ArrayList _steps = new ArrayList();
		private class myWizardStep : WizardStep, Area, ImageableItem{
			WizardClass _parent;
			string _name;
			public myWizardStep(WizardClass parent,string StepName){
				_parent = parent;
				_name = MultiLengualSupport.Translate (StepName);
			}
			string _description ;
			public void SetDescription(string Description){
				_description = MultiLengualSupport.Translate (Description);
			}
			private bool _allowFinish = true;
			public void SetAllowFinish(bool val){
				_allowFinish = val;
			}
			public void Add(params DisplayableVariable[] vars){
				// Appends by copying into a larger array, keeping earlier variables first.
				int i = _varsToDisplay.Length ;
				DisplayableVariable[] newArr = new DisplayableVariable[i+vars.Length ];
				_varsToDisplay.CopyTo(newArr,0);
				vars.CopyTo (newArr,i);
				_varsToDisplay = newArr;
			}
			private DisplayableVariable[] _varsToDisplay = new DisplayableVariable[0];

			public bool CanFinish{
				get{
					return _allowFinish;
				}
			}
			public void DisplayTo (FriendlyForm form){
				form.SetSubTitle(_name);
				form.SetDescription(_description);
				form.Add(_varsToDisplay);
				if (_image != null)
					form.SetImage (_image);
			}
			private Image _image;

			public void SetImage(Image i){
				_image = i;
			}
		}


		private class Finish:wizardButton{
			private WizardClass _parent;
			
			public Finish(WizardClass parent){
				_parent = parent;
			}

			public void Click(){
				// The nested class writes the parent's private field, which ShowWizard returns.
				_parent._result  = true;
			}
			public override string ToString(){
				return MultiLengualSupport.Translate ("&Finish");
			}
		}
		private class Close:wizardButton{
			private WizardClass _parent;
			
			public Close(WizardClass parent){
				_parent = parent;
			}
			
			/// <summary>
			/// Cancel changes nothing, so the result stays false.
			/// </summary>
			public void Click(){
			}
			public override string ToString(){
				return MultiLengualSupport.Translate ("&Cancel");
			}
		}
		private class ChangeStep:wizardButton{
			WizardClass _parent;
			myWizardStep _step ;
			string _name ;

			public ChangeStep(WizardClass parent, myWizardStep step,string name){
				_parent = parent;
				_step = step ;
				_name = name ;
			}
			public void Click(){
				_parent.DisplayStep(_step);
			}
			public override string ToString(){
				return _name ;
			}
		}
		private interface wizardButton{
			void Click();
		}
	}
}
