using System;

namespace com.quavanex.enovtranslationservices.msg
{
	
	/// <summary>
	/// ENOVTranslationStack is a stack where the TranslationServer push TranslationRequest on,
	/// The purpose of this object  is to easy the CATIA Session allocation and de-allocation.
	/// for instance, with CATIAV5R3, we will need to create a new session for each request,
	/// With the stack mecanism, session will be created when the thread, which administrate
	/// request, will read the stack and find a new translation requets. When complete,
	/// server will remove (with <code>remove</code> methode) the request from the stack,
	/// and so what the sessione.
	/// </summary>
	public class ENOVTranslationStack
	{
		/// <summary>
		/// Backing array; slots from 0 to nbRequests - 1 hold requests, the rest are unused.
		/// </summary>
		private ENOVTranslationRequest[] requests;
		
		private int nbRequests;
		
		/// <summary>
		/// Cursor for get and skip; reset to 0 by rewind and when the last request is removed.
		/// </summary>
		private int curPos;
		
		/// <summary>
		/// Initial capacity, reused when remove empties the stack.
		/// </summary>
		private int nbStart;

		private readonly object lock_ = new object();
		
		
		public ENOVTranslationStack() : this(10)
		{
		}
		
		
		/// <summary>
		/// nb is the starting capacity; when full, add grows the array by 10 slots.
		/// </summary>
		public ENOVTranslationStack(int nb)
		{
			this.nbStart = nb;
			requests = new ENOVTranslationRequest[nb];
			nbRequests = 0;
		}
		
		
		/// <summary>
		/// Appends at the end. When the array is full it is copied into one 10 slots longer, so 5
		/// slots become 15 on the sixth add.
		/// </summary>
		public virtual void  add(ENOVTranslationRequest request)
		{
			lock (lock_)
			{

				if (nbRequests < requests.Length)
					this.requests[nbRequests] = request;
				else
				{
					ENOVTranslationRequest[] newArray;
					
					newArray = new ENOVTranslationRequest[requests.Length];
					System.Array.Copy(requests, 0, newArray, 0, requests.Length);
					this.requests = new ENOVTranslationRequest[requests.Length + 10];
					System.Array.Copy(newArray, 0, requests, 0, newArray.Length);
					requests[newArray.Length] = request;
				}
				nbRequests++;
			}
		}
		
		
		/// <summary>
		/// Returns the request at the cursor and moves the cursor on, or returns null when the
		/// stack is empty.
		/// </summary>
		public virtual ENOVTranslationRequest get()
		{
			lock (lock_)
			{
				int pos;
			
				if (isEmpty())
					return null;
				pos = this.curPos;
				skip();
				return requests[pos];
			}
		}
		
		
		/// <summary>
		/// The cursor never goes past nbRequests, so extra skips are harmless.
		/// </summary>
		public virtual void  skip()
		{
			lock(lock_)
			{
				if (!isEmpty() && hasMoreElements())
					curPos++;
			}
		}
		
		
		public virtual void  rewind()
		{
			lock (lock_)
			{
				curPos = 0;
			}
		}
		
		
		public virtual bool hasMoreElements()
		{        
			lock (lock_)
			{
				if (curPos < nbRequests)
					return true;
				return false;
			}
		}
		
		
		/// <summary>
		/// Remove the current element from the stack. If it is the only
		/// element of the stack, the stack is initialized
		/// </summary>
		public virtual void  remove()
		{
			lock (lock_)
			{
				ENOVTranslationRequest[] newArray;

				if (isEmpty())
					return ;
				if (nbRequests == 1)
				{
					this.requests = new ENOVTranslationRequest[nbStart];
					curPos = 0;
				}
				else
				{
					// Elements are shifted down only when the cursor points at a stored request.
					// nbRequests is decremented either way.
					if (hasMoreElements())
					{
						newArray = new ENOVTranslationRequest[requests.Length];
						System.Array.Copy(requests, 0, newArray, 0, requests.Length);
						if (curPos > 0)
							System.Array.Copy(newArray, 0, requests, 0, curPos - 1);
						System.Array.Copy(newArray, 0 + curPos + 1, requests, curPos, requests.Length - curPos - 1);
					}
				}
				nbRequests--;
			}
		}
		
		
		/// <summary>
		/// Remove the specified request from the stack
		/// </summary>
		public virtual void  remove(ENOVTranslationRequest req)
		{
			lock (lock_)
			{
				if (isEmpty())
					return ;
				// The loop keeps going after a match and checks every slot up to the shrinking
				// nbRequests.
				for (int i = 0; i < nbRequests; i++)
					if (requests[i].Equals(req))
					{
						this.curPos = i;
						this.remove();
					}
			}
		}
		
		
		/// <summary>
		/// Return the number of request actually in the stack
		/// </summary>
		public virtual int getNbRequests()
		{
			lock (lock_)
			{
				return nbRequests;
			}
		}
		
		
		public virtual bool isEmpty()
		{
			lock (lock_)
			{
				if (nbRequests == 0)
					return true;
				return false;
			}
		}
		
		
		/// <summary>
		/// Adding 10 requests to a stack of capacity 5 exercises the grow path: 5, then 15 slots.
		/// </summary>
		public static void  main(System.String[] args)
		{
			ENOVTranslationStack stack = new ENOVTranslationStack(5);
			for (int i = 0; i < 10; i++)
			{
				ENOVTranslationRequest req = new ENOVTranslationRequest(null, System.Convert.ToString(i), null, null);
				System.Console.Out.WriteLine("Adding " + i);
				stack.add(req);
			}
			System.Console.Out.WriteLine(stack.getNbRequests());
			stack.rewind();
			for (int i = 0; i < 10; i++)
				stack.skip();
			stack.remove();
			stack.rewind();
			while (stack.hasMoreElements())
			{
				ENOVTranslationRequest req = stack.get();
				if (req != null)
					System.Console.Out.WriteLine(req.getConversionType());
				else
					System.Console.Out.WriteLine("Null");
			}
		}
	}
}
