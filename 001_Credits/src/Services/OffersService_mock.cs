/*
 * Serves a fixed, in-memory set of offers and offer category names through the IOffersService
 * contract, and its methods make no use of the injected REST service or local storage. Each public
 * method first calls InitData, which rebuilds both lists from literals. It then wraps the list in
 * a ServerResponse and copies that outcome into an AOResult for the caller. Neither method depends
 * on the other being called first, since each one refills the shared fields itself. An exception
 * raised while building the data is caught and returned as an error result rather than thrown to
 * the awaiting caller.
 */
using Credits.Enums;
using Credits.Models;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Credits;

namespace Credits.Services
{
    /// <summary>
    /// Can stand in wherever an IOffersService is injected, because it returns the same AOResult
    /// shapes that callers already unwrap.
    /// </summary>
    public class OffersService_mock : BaseServiceWithAuthorization, IOffersService
    {
        /// <summary>
        /// Holds the offer list built by the latest InitData call. It is null until one of the
        /// public methods runs, and each call replaces it with a new list rather than clearing the
        /// old one.
        /// </summary>
        private IList<OfferModel> _fullOffers;
        /// <summary>
        /// Holds the category display names built by the latest InitData call. Like _fullOffers, it
        /// is null before the first call and is replaced on every call.
        /// </summary>
        private IList<string> _categories;

        /// <summary>
        /// Only forwards both dependencies to the base class. Nothing in this class reads them
        /// afterwards, so any REST service and storage instance will satisfy it.
        /// </summary>
        public OffersService_mock(IRestService restService, ILocalStorage localStorage) : base(restService, localStorage)
        {
        }

        /// <summary>
        /// Contains no await, so all its work runs synchronously on the calling thread and the
        /// returned task has already completed by the time the caller receives it.
        /// </summary>
        public async Task<AOResult<IList<OfferModel>>> GetOffersAsync()
        {
            // Created before the try block so that the catch clause can still record an error on
            // it and return it.
            var aoResult = new AOResult<IList<OfferModel>>();
            try
            {
                // Rebuilds the data on every call. A list returned by an earlier call therefore
                // stays unchanged when later calls replace the field.
                InitData();
                // The response is built locally rather than fetched, so its state comes only from
                // the SetSuccess call that follows.
                var response = new ServerResponse<IList<OfferModel>>();
                response.SetSuccess(_fullOffers);
                // Passes the response's result straight through. The failure branch is taken only
                // if the response does not report success after SetSuccess.
                if (response.IsSuccess) aoResult.SetSuccess(response.Result); else aoResult.SetFailure();
            }
            catch (Exception ex)
            {
                // Any exception from InitData or an OfferModel constructor ends up here. It is
                // reported under this code with the exception's message and the exception itself
                // attached.
                aoResult.SetError("GetNextCard_exception", ex.Message, ex);
            }
            // Returned on both paths, so callers inspect the AOResult state instead of catching
            // exceptions.
            return aoResult;
        }

        /// <summary>
        /// Follows the same steps as GetOffersAsync but returns the category names. It also
        /// completes synchronously, since it awaits nothing.
        /// </summary>
        public async Task<AOResult<IList<string>>> GetOffersCategoriesAsync()
        {
            var aoResult = new AOResult<IList<string>>();
            try
            {
                // Calling InitData here also rebuilds the full offer list, even though only the
                // category list is returned.
                InitData();
                var response = new ServerResponse<IList<string>>();
                response.SetSuccess(_categories);
                // Hands the caller the same list instance that _categories now holds. That
                // instance is replaced, not changed, on the next call.
                if (response.IsSuccess) aoResult.SetSuccess(response.Result); else aoResult.SetFailure();
            }
            catch (Exception ex)
            {
                // Uses an error code of its own, so failures from the two methods can be told
                // apart in the returned result.
                aoResult.SetError("GetOffersCategoriesAsync_exception", ex.Message, ex);
            }
            return aoResult;
        }

        /// <summary>
        /// Builds twelve offers and seven category names from literals. The offers differ only in
        /// their ECategory: three Living, two Leisure, one Mobility, two Shopping and four Travel.
        /// </summary>
        private void InitData()
        {
            // Starting from a new list rather than adding to the old one keeps repeated calls from
            // piling up duplicates. Each call yields exactly twelve offers.
            _fullOffers = new List<OfferModel>();
            // The title holds a newline escape, so it shows on two lines wherever the text is
            // rendered as is. The initializer sets the contact and description properties after
            // the constructor runs.
            _fullOffers.Add(new OfferModel("Dekkers \nattorneys", "", "10% discount on all advice", ECategory.Living)
            {
                Street = "Parklaan 12",
                City = "3011AA ROTTERDAM",
                Email = "info@dekkers-law.example",
                Index = "010-5550100 ",
                WebSite = "www.dekkers-law.example",
                LongDescription = "Lawyer Dekkers is a customer-focused, ambitious office that addresses your interests in a solution-oriented and profitable manner. In addition, our law firm is clear, open and fair in the forecasts and expectations in your case. In addition, we are very transparent about the expected cost of service so you will not be surprised. You will be informed in advance about the costs. \n\nLawyer Dekkers provides expert legal assistance at a fair rate. In addition, we not only focus on the legal aspect but also for your personal interests. We are based in Rotterdam, however, we also provide legal services to clients from Rotterdam and surrounding areas."
            });
            _fullOffers.Add(new OfferModel("Dekkers \nattorneys", "", "10% discount on all advice", ECategory.Leisure)
            {
                Street = "Parklaan 12",
                City = "3011AA ROTTERDAM",
                Email = "info@dekkers-law.example",
                Index = "010-5550100 ",
                WebSite = "www.dekkers-law.example",
                LongDescription = "Lawyer Dekkers is a customer-focused, ambitious office that addresses your interests in a solution-oriented and profitable manner. In addition, our law firm is clear, open and fair in the forecasts and expectations in your case. In addition, we are very transparent about the expected cost of service so you will not be surprised. You will be informed in advance about the costs. \n\nLawyer Dekkers provides expert legal assistance at a fair rate. In addition, we not only focus on the legal aspect but also for your personal interests. We are based in Rotterdam, however, we also provide legal services to clients from Rotterdam and surrounding areas."
            });
            // This is the only offer tagged Mobility, so filtering by that category gives a single
            // entry.
            _fullOffers.Add(new OfferModel("Dekkers \nattorneys", "", "10% discount on all advice", ECategory.Mobility)
            {
                Street = "Parklaan 12",
                City = "3011AA ROTTERDAM",
                Email = "info@dekkers-law.example",
                Index = "010-5550100 ",
                WebSite = "www.dekkers-law.example",
                LongDescription = "Lawyer Dekkers is a customer-focused, ambitious office that addresses your interests in a solution-oriented and profitable manner. In addition, our law firm is clear, open and fair in the forecasts and expectations in your case. In addition, we are very transparent about the expected cost of service so you will not be surprised. You will be informed in advance about the costs. \n\nLawyer Dekkers provides expert legal assistance at a fair rate. In addition, we not only focus on the legal aspect but also for your personal interests. We are based in Rotterdam, however, we also provide legal services to clients from Rotterdam and surrounding areas."
            });
            // This and the next offer are identical Shopping entries, which lets a Shopping filter
            // return two matching items.
            _fullOffers.Add(new OfferModel("Dekkers \nattorneys", "", "10% discount on all advice", ECategory.Shopping)
            {
                Street = "Parklaan 12",
                City = "3011AA ROTTERDAM",
                Email = "info@dekkers-law.example",
                Index = "010-5550100 ",
                WebSite = "www.dekkers-law.example",
                LongDescription = "Lawyer Dekkers is a customer-focused, ambitious office that addresses your interests in a solution-oriented and profitable manner. In addition, our law firm is clear, open and fair in the forecasts and expectations in your case. In addition, we are very transparent about the expected cost of service so you will not be surprised. You will be informed in advance about the costs. \n\nLawyer Dekkers provides expert legal assistance at a fair rate. In addition, we not only focus on the legal aspect but also for your personal interests. We are based in Rotterdam, however, we also provide legal services to clients from Rotterdam and surrounding areas."
            });
            _fullOffers.Add(new OfferModel("Dekkers \nattorneys", "", "10% discount on all advice", ECategory.Shopping)
            {
                Street = "Parklaan 12",
                City = "3011AA ROTTERDAM",
                Email = "info@dekkers-law.example",
                Index = "010-5550100 ",
                WebSite = "www.dekkers-law.example",
                LongDescription = "Lawyer Dekkers is a customer-focused, ambitious office that addresses your interests in a solution-oriented and profitable manner. In addition, our law firm is clear, open and fair in the forecasts and expectations in your case. In addition, we are very transparent about the expected cost of service so you will not be surprised. You will be informed in advance about the costs. \n\nLawyer Dekkers provides expert legal assistance at a fair rate. In addition, we not only focus on the legal aspect but also for your personal interests. We are based in Rotterdam, however, we also provide legal services to clients from Rotterdam and surrounding areas."
            });
            // Together with the first offer and the next one, this gives the Living category three
            // entries.
            _fullOffers.Add(new OfferModel("Dekkers \nattorneys", "", "10% discount on all advice", ECategory.Living)
            {
                Street = "Parklaan 12",
                City = "3011AA ROTTERDAM",
                Email = "info@dekkers-law.example",
                Index = "010-5550100 ",
                WebSite = "www.dekkers-law.example",
                LongDescription = "Lawyer Dekkers is a customer-focused, ambitious office that addresses your interests in a solution-oriented and profitable manner. In addition, our law firm is clear, open and fair in the forecasts and expectations in your case. In addition, we are very transparent about the expected cost of service so you will not be surprised. You will be informed in advance about the costs. \n\nLawyer Dekkers provides expert legal assistance at a fair rate. In addition, we not only focus on the legal aspect but also for your personal interests. We are based in Rotterdam, however, we also provide legal services to clients from Rotterdam and surrounding areas."
            });
            _fullOffers.Add(new OfferModel("Dekkers \nattorneys", "", "10% discount on all advice", ECategory.Living)
            {
                Street = "Parklaan 12",
                City = "3011AA ROTTERDAM",
                Email = "info@dekkers-law.example",
                Index = "010-5550100 ",
                WebSite = "www.dekkers-law.example",
                LongDescription = "Lawyer Dekkers is a customer-focused, ambitious office that addresses your interests in a solution-oriented and profitable manner. In addition, our law firm is clear, open and fair in the forecasts and expectations in your case. In addition, we are very transparent about the expected cost of service so you will not be surprised. You will be informed in advance about the costs. \n\nLawyer Dekkers provides expert legal assistance at a fair rate. In addition, we not only focus on the legal aspect but also for your personal interests. We are based in Rotterdam, however, we also provide legal services to clients from Rotterdam and surrounding areas."
            });
            // Second Leisure entry. The other one is the second offer in the list.
            _fullOffers.Add(new OfferModel("Dekkers \nattorneys", "", "10% discount on all advice", ECategory.Leisure)
            {
                Street = "Parklaan 12",
                City = "3011AA ROTTERDAM",
                Email = "info@dekkers-law.example",
                Index = "010-5550100 ",
                WebSite = "www.dekkers-law.example",
                LongDescription = "Lawyer Dekkers is a customer-focused, ambitious office that addresses your interests in a solution-oriented and profitable manner. In addition, our law firm is clear, open and fair in the forecasts and expectations in your case. In addition, we are very transparent about the expected cost of service so you will not be surprised. You will be informed in advance about the costs. \n\nLawyer Dekkers provides expert legal assistance at a fair rate. In addition, we not only focus on the legal aspect but also for your personal interests. We are based in Rotterdam, however, we also provide legal services to clients from Rotterdam and surrounding areas."
            });
            // First of four consecutive Travel entries, making Travel the largest group, with four
            // of the twelve offers.
            _fullOffers.Add(new OfferModel("Dekkers \nattorneys", "", "10% discount on all advice", ECategory.Travel)
            {
                Street = "Parklaan 12",
                City = "3011AA ROTTERDAM",
                Email = "info@dekkers-law.example",
                Index = "010-5550100 ",
                WebSite = "www.dekkers-law.example",
                LongDescription = "Lawyer Dekkers is a customer-focused, ambitious office that addresses your interests in a solution-oriented and profitable manner. In addition, our law firm is clear, open and fair in the forecasts and expectations in your case. In addition, we are very transparent about the expected cost of service so you will not be surprised. You will be informed in advance about the costs. \n\nLawyer Dekkers provides expert legal assistance at a fair rate. In addition, we not only focus on the legal aspect but also for your personal interests. We are based in Rotterdam, however, we also provide legal services to clients from Rotterdam and surrounding areas."
            });
            _fullOffers.Add(new OfferModel("Dekkers \nattorneys", "", "10% discount on all advice", ECategory.Travel)
            {
                Street = "Parklaan 12",
                City = "3011AA ROTTERDAM",
                Email = "info@dekkers-law.example",
                Index = "010-5550100 ",
                WebSite = "www.dekkers-law.example",
                LongDescription = "Lawyer Dekkers is a customer-focused, ambitious office that addresses your interests in a solution-oriented and profitable manner. In addition, our law firm is clear, open and fair in the forecasts and expectations in your case. In addition, we are very transparent about the expected cost of service so you will not be surprised. You will be informed in advance about the costs. \n\nLawyer Dekkers provides expert legal assistance at a fair rate. In addition, we not only focus on the legal aspect but also for your personal interests. We are based in Rotterdam, however, we also provide legal services to clients from Rotterdam and surrounding areas."
            });
            _fullOffers.Add(new OfferModel("Dekkers \nattorneys", "", "10% discount on all advice", ECategory.Travel)
            {
                Street = "Parklaan 12",
                City = "3011AA ROTTERDAM",
                Email = "info@dekkers-law.example",
                Index = "010-5550100 ",
                WebSite = "www.dekkers-law.example",
                LongDescription = "Lawyer Dekkers is a customer-focused, ambitious office that addresses your interests in a solution-oriented and profitable manner. In addition, our law firm is clear, open and fair in the forecasts and expectations in your case. In addition, we are very transparent about the expected cost of service so you will not be surprised. You will be informed in advance about the costs. \n\nLawyer Dekkers provides expert legal assistance at a fair rate. In addition, we not only focus on the legal aspect but also for your personal interests. We are based in Rotterdam, however, we also provide legal services to clients from Rotterdam and surrounding areas."
            });
            _fullOffers.Add(new OfferModel("Dekkers \nattorneys", "", "10% discount on all advice", ECategory.Travel)
            {
                Street = "Parklaan 12",
                City = "3011AA ROTTERDAM",
                Email = "info@dekkers-law.example",
                Index = "010-5550100 ",
                WebSite = "www.dekkers-law.example",
                LongDescription = "Lawyer Dekkers is a customer-focused, ambitious office that addresses your interests in a solution-oriented and profitable manner. In addition, our law firm is clear, open and fair in the forecasts and expectations in your case. In addition, we are very transparent about the expected cost of service so you will not be surprised. You will be informed in advance about the costs. \n\nLawyer Dekkers provides expert legal assistance at a fair rate. In addition, we not only focus on the legal aspect but also for your personal interests. We are based in Rotterdam, however, we also provide legal services to clients from Rotterdam and surrounding areas."
            });


            // These are plain display strings, not values derived from ECategory, so renaming an
            // enum member does not change them. "None" comes first, and the list includes "Food &
            // Drinks", although no offer built above uses a category other than Living, Leisure,
            // Mobility, Shopping or Travel.
            _categories = new List<string> { "None", "Living", "Food & Drinks", "Shopping", "Travel", "Mobility", "Leisure" };
        }
    }
}
