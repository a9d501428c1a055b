/*
 * Same shape as Work, serving as the base for network tasks such as SetNetPoint.
 */
namespace JKVIPSP
{
    interface Iwork_net
    {
        void Run();
    }

    public abstract class Work_net : Iwork_net
    {
        protected Form1 _form1;

        public abstract void Run();

        public Work_net(Form1 _form1)
        {
            this._form1 = _form1;
        }
    }
}
