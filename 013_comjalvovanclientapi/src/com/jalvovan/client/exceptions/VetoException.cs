/*
 * Unchecked exception derived from java.lang.RuntimeException, built with or without a message, so
 * it can be thrown without the methods it passes through declaring it.
 */
namespace com.jalvovan.client.exceptions
{
    public class VetoException : java.lang.RuntimeException
    {

        public VetoException()
        {
        }


        public VetoException(string msg)
            : base(msg)
        {
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        public override System.Object MemberwiseClone()
        {
            System.Object o = com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
    }
}
