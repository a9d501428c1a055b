/*
 * Abstract work item holding the main form for subclasses to use in Run.
 */
namespace JKVIPSP
{
    interface Iwork
    {
        void Run();
    }

    public abstract class Work : Iwork
    {
        protected Form1 _form1;

        public abstract void Run();

        public Work(Form1 _form1)
        {
            this._form1 = _form1;
        }
    }
}
