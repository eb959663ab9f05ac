namespace GaldaLor.SnapManager
{
    #region using...
    using System;
    using System.Diagnostics;
    using System.Reflection;
    using System.ServiceModel;
    using System.Threading;
    #endregion

    /// <summary>
    /// Provides the helpers for publishing events to subscribers
    /// </summary>
    public abstract class PublishService<T> where T : class
    {
        #region Inerface Implementation....

        /// <summary>
        /// Fire the specified event with the specified args.
        /// </summary>
        /// <param name="args">
        /// The args.
        /// </param>
        protected static void FireEvent(params object[] args)
        {
            try
            {
                // The last segment of the incoming SOAP action names the event method. For
                // example, "ns/IEvents/OnDone" gives "OnDone". A method with that exact name must
                // exist on T.
                string action = OperationContext.Current.IncomingMessageHeaders.Action;
                string[] tokens = action.Split('/');
                string methodName = tokens[tokens.Length - 1];

                // Any failure, such as having no current operation context, is logged and never
                // reaches the caller.
                PublishService<T>.FireEvent(methodName, args);
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog(string.Format("FireEvent thrown an exception reason = {0}", ex.Message));
            }

        }

        #endregion

        #region Private Methods

        /// <summary>
        /// This is an internal wrapper method which is invoked but all types of Fire event
        /// </summary>
        /// <param name="methodName">Name of the method which has raised an event</param>
        /// <param name="args">Parameters for the subscriber method</param>
        private static void FireEvent(string methodName, params object[] args)
        {
            PublishService<T>.PublishTransient(methodName, args);
        }

        /// <summary>
        /// This is an internal wrapper method to publish messages to local list of subscribers
        /// </summary>
        /// <param name="methodName">Name of the method which has raised an event</param>
        /// <param name="args">Parameters for the subscriber method</param>
        private static void PublishTransient(string methodName, params object[] args)
        {
            T[] subscribers = SubscriptionManager<T>.GetTransientList();
            // Transient subscribers are not disposed after publishing, so closeSubscribers is
            // false.
            PublishService<T>.Publish(subscribers, false, methodName, args);
        }

        /// <summary>
        /// This method queues the worker thread to the thread pool, whose thread invokes the subscriber method
        /// </summary>
        /// <param name="subscribers">List of subscribers</param>
        /// <param name="closeSubscribers">Does it needs to disposed, once processed</param>
        /// <param name="methodName">name of the method to be invoked</param>
        /// <param name="args">parameters for the method</param>
        private static void Publish(T[] subscribers, bool closeSubscribers, string methodName, params object[] args)
        {
            // Each subscriber gets its own thread-pool item. Calls run in parallel, in no fixed
            // order, after FireEvent has returned.
            WaitCallback fire = delegate(object subscriber)
            {
                PublishService<T>.Invoke(subscriber as T, methodName, args);
                if (closeSubscribers)
                {
                    // Disposes the subscriber when asked to. A subscriber that is not IDisposable
                    // becomes null here, and using skips it.
                    using (subscriber as IDisposable) {; }
                }
            };

            CollectionExtensions.ForEach<T>(subscribers,
                (subscriber) =>
                {
                    ThreadPool.QueueUserWorkItem(fire, subscriber);
                }
            );
        }

        /// <summary>
        /// This method actually invoked the subscriber method. 
        /// This method is called by subscriber invoke thread. threadpool calls this thread  
        /// </summary>
        /// <param name="subscriber">Subscriber list</param>
        /// <param name="methodName">name of the method to be invoked</param>
        /// <param name="args">parameters for the method</param>
        private static void Invoke(T subscriber, string methodName, object[] args)
        {
            Type type = typeof(T);
            // The method is found by name on T, not on the subscriber's own type. An overloaded
            // name makes GetMethod throw, and that happens outside the try.
            MethodInfo method = type.GetMethod(methodName);
            try
            {
                method.Invoke(subscriber, args);
            }
            catch (Exception ex)
            {
                // A failing subscriber is only traced, so it cannot stop the other subscribers.
                Trace.WriteLine(ex.Message);
            }
        }

        #endregion
    }

}
